/*
 * Reflection helpers that load a referenced assembly by name prefix, build an object by trying
 * constructors in turn, call an instance method by name, render an object's member values as
 * indented text, and describe a method. DumpObjectValues writes a header, then AppendMembers and
 * AppendValue call each other, one level deeper per step. DumpObjectValues and BuildMethodDebug
 * catch any exception, pass it to dITI.wITl.VITc and return a text built from it instead of
 * throwing.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Security.Principal;
using System.Reflection;

namespace Scripting.Logic {
	public abstract class ReflectionTools {
		internal static ReflectionTools instance;
		/// <summary>
		/// FullName holds the simple name followed by version, culture and key token, and the
		/// prefix is tested against that whole string; the first match in reference order is
		/// loaded, otherwise null.
		/// </summary>
		public static Assembly LoadReferencedAssembly(string namePrefix) {
			AssemblyName[] references = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
			for (int i = 0; i < references.Length; i++) {
				AssemblyName reference = references[i];
				if (reference.FullName.StartsWith(namePrefix)) {
					return Assembly.Load(reference);
				}
			}
			return null;
		}
		/// <summary>
		/// GetConstructors gives only public instance constructors; each gets the same arguments,
		/// and the first that runs without throwing wins. Argument mismatches and exceptions inside
		/// a constructor are both swallowed, so null means every constructor failed.
		/// </summary>
		public static object CreateInstance(Type type, params object[] parameters) {
			ConstructorInfo[] constructors = type.GetConstructors();
			for (int i = 0; i < constructors.Length; i++) {
				ConstructorInfo constructor = constructors[i];
				try {
					object result = constructor.Invoke(parameters);
					return result;
				} catch {}
			}
			return null;
		}
		/// <summary>
		/// Only instance methods are found; a missing method, a void method or a null result all
		/// give null, and overloads sharing the name make GetMethod throw.
		/// </summary>
		public static object InvokeMethod(Type type, object target, string methodName, params object[] parameters) {
			return type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, parameters) ?? null;
		}
		public static string DumpObjectValues(object o) {
			string result;
			try {
				if (o == null) {
					throw new Exception(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1004364040 ^ BnLs.inLf.pn4Q.RnLJ));
				}
				StringBuilder builder = new StringBuilder();
				Type type = o.GetType();
				builder.AppendLine(InH5.AnHh.KnQX(-539085880 ^ -85329447 ^ BnLs.inLf.pn4Q.YnLz) + type.ToString());
				builder.AppendLine(InH5.AnHh.KnQX(855390465 ^ 2086907587 ^ BnLs.inLf.pn4Q.Qn4F));
				builder.AppendLine();
				AppendMembers(builder, 0, o, type);
				result = EVDADOR.StringBuilderExtensions.MZe(builder);
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-93504250 ^ -1938819815 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(1249952090 ^ 297867839 ^ BnLs.inLf.pn4Q.Yn4z), 61);
				result = InH5.AnHh.KnQX(1771785018 ^ 1441949964 ^ BnLs.inLf.pn4Q.SnW4) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
			}
			return result;
		}
		/// <summary>
		/// Static and instance members, public and non-public, are read; static ones ignore the
		/// target. Properties are read with no index, so an indexer or a throwing getter ends the
		/// whole dump in DumpObjectValues' catch.
		/// </summary>
		private static void AppendMembers(StringBuilder builder, int depth, object target, Type type) {
			// Fields
			FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			for (int i = 0; i < fields.Length; i++) {
				FieldInfo field = fields[i];
				AppendValue(builder, depth, field.GetValue(target), field.Name);
			}
			// Properties
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			for (int i = 0; i < properties.Length; i++) {
				PropertyInfo property = properties[i];
				AppendValue(builder, depth, property.GetValue(target, (object[])null), property.Name);
			}
		}
		private static void AppendValue(StringBuilder builder, int depth, object o, string memberName) {
			if (o == null) {
				throw new Exception(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1248228305 ^ BnLs.inLf.pn4Q.SnW4));
			}
			Type type = o.GetType();
			// Indents with depth * 4 copies of the indent text, e.g. 8 copies at depth 2.
			for (int i = 0; i < depth * 4; i++) {
				builder.Append(InH5.AnHh.KnQX(-696440947 >> 6 ^ -505859889 ^ BnLs.inLf.pn4Q.xnW0));
			}
			builder.AppendLine(InH5.AnHh.KnQX(1219370206 >> 2 ^ 1343692909 ^ BnLs.inLf.pn4Q.hnWd) + memberName + InH5.AnHh.KnQX(746894496 ^ 1956706031 ^ BnLs.inLf.pn4Q.Xn4b) + type.Name + InH5.AnHh.KnQX(181262066 >> 3 ^ 1130638932 ^ BnLs.inLf.pn4Q.hnWd) + o.ToString());
			// Enums are never opened, and other types only when their module name matches the
			// fixed text; a value at depth 3 can still list its members at depth 4, which are
			// printed but not opened.
			if (depth < 4 && !type.IsEnum) {
				if (type.Module.ToString().Equals(InH5.AnHh.KnQX(679816319 << 6 ^ 1590126044 ^ BnLs.inLf.pn4Q.UnLk), StringComparison.OrdinalIgnoreCase)) {
					AppendMembers(builder, depth + 1, o, type);
				}
			}
		}
		public static string BuildMethodDebug(MethodBase method, out string methodClass, out string methodParams) {
			try {
				string name;
				if (method == null) {
					throw new Exception(InH5.AnHh.KnQX(2031472895 ^ 1209447398 ^ BnLs.inLf.pn4Q.TnW9));
				}
				if (method.DeclaringType == null) {
					methodClass = InH5.AnHh.KnQX(2072922194 ^ 2114811585 ^ BnLs.inLf.pn4Q.LnL5);
				} else {
					methodClass = G9H.L9r.ToString(method.DeclaringType.FullName);
					if (methodClass.Length == 0) {
						methodClass = InH5.AnHh.KnQX(1640334930 ^ 1821273020 ^ BnLs.inLf.pn4Q.Nn4J);
					}
				}
				name = G9H.L9r.ToString(method.Name);
				if (name.Length == 0) {
					name = InH5.AnHh.KnQX(~1022739090 ^ -1257438357 ^ BnLs.inLf.pn4Q.KnWT);
				}
				methodParams = "";
				ParameterInfo[] parameters = method.GetParameters();
				foreach (ParameterInfo parameter in parameters) {
					// The reference test against the first parameter puts a separator before every
					// parameter but the first; with no parameters methodParams stays empty.
					if (parameter != parameters[0]) {
						methodParams += InH5.AnHh.KnQX(-962612217 ^ -836842330 ^ BnLs.inLf.pn4Q.NnL8);
					}
					methodParams += parameter.ParameterType.ToString() + InH5.AnHh.KnQX(1647785640 << 5 ^ 1876705320 ^ BnLs.inLf.pn4Q.Tn48) + G9H.L9r.ToString(parameter.Name);
				}
				return name;
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1136824777 ^ -1021189082 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(556414773 ^ 1316152090 ^ BnLs.inLf.pn4Q.sn4E), 138);
				methodClass = InH5.AnHh.KnQX(1178697754 ^ 1531690727 ^ BnLs.inLf.pn4Q.HnLV);
				methodParams = InH5.AnHh.KnQX(-1182085536 ^ -856491924 ^ BnLs.inLf.pn4Q.cn4i);
				return Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
			}
		}
		internal static bool IsInstanceNull() {
			return instance == null;
		}
		internal static ReflectionTools GetInstance() {
			return instance;
		}
	}
}
