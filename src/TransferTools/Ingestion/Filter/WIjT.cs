/*
 * Extracts plain text from a file through the IFilter handler that the local machine registry
 * lists for the file's extension. GetFilterText calls LoadAndInitIFilter, which resolves the
 * handler's class ID, persist class, DLL path and version through a chain of registry lookups,
 * caching the result per extension. LoadClassFactory then loads that DLL, calls a function looked
 * up by name in it to get a class factory, and keeps the library in a list. The filter is created
 * from the factory, loaded with the file and initialized, and its chunks are read into one string.
 * When autoManageLibraryMemory is true, libraries are reused across calls and freed on Dispose;
 * otherwise they are freed before each load and after each GetFilterText call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeInterfaces;
using static ElvoRio.BFNativeInterfaces;
using IPersistFile = ElvoRio.BFNativeInterfaces.IPersistFile;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using TransferTools.Ingestion.Filter.Libraries;

namespace TransferTools.Ingestion.Filter
{
	public class FilterTextExtractor : IDisposable
	{
		/// <summary>
		/// Used as the error text when formatting the caught exception in GetFilterText yields an
		/// empty string.
		/// </summary>
		private readonly string emergencyError;
		/// <summary>
		/// Only used as the message of the exception thrown when no filter could be loaded for a
		/// file.
		/// </summary>
		private readonly string libraryLocation;
		/// <summary>
		/// Each entry owns a native module handle and, once obtained, its class factory; entries
		/// are disposed and removed from the front.
		/// </summary>
		private readonly List<LoadedFilterLibrary> loadedLibraries;
		/// <summary>
		/// Keyed by the extension's CIeo; only non-null results are added, so misses and failures
		/// are looked up in the registry again on every call.
		/// </summary>
		private readonly Dictionary<string, TIjB.UIjs> filterInfoCache = new Dictionary<string, TIjB.UIjs>();
		/// <summary>
		/// True keeps loaded libraries for reuse until Dispose; false frees them before each load
		/// and at the end of each GetFilterText call.
		/// </summary>
		private readonly bool autoManageLibraryMemory;

		public FilterTextExtractor(string emergencyError, string libraryLocation, bool autoManageLibraryMemory = true)
		{
			this.emergencyError = "";
			this.libraryLocation = "";
			this.loadedLibraries = new List<LoadedFilterLibrary>();
			this.filterInfoCache = new Dictionary<string, TIjB.UIjs>();
			this.emergencyError = emergencyError;
			this.libraryLocation = libraryLocation;
			this.autoManageLibraryMemory = autoManageLibraryMemory;
		}

		/// <summary>
		/// Disposes libraries from index 0 and removes each only after its Dispose returns; an
		/// exception is logged and ends the loop, leaving the remaining entries in the list.
		/// </summary>
		public void Dispose()
		{
			try
			{
				while (this.loadedLibraries.Count > 0)
				{
					this.loadedLibraries[0].Dispose();
					this.loadedLibraries.RemoveAt(0);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1382551077 ^ -1969658179 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(-1213342038 ^ -904724597 ^ BnLs.inLf.pn4Q.Wn4G), 43);
			}
		}

		/// <summary>
		/// Returns the class factory for the DLL, or null when loading, the lookup of the named
		/// function, its call or the cast fails; any exception also yields null.
		/// </summary>
		private IClassFactory LoadClassFactory(HIep.tIew fileExtension, string dllName, string filterPersistClass)
		{
			IClassFactory result;
			try
			{
				if (this.autoManageLibraryMemory)
				{
					// Matches returns false for entries whose factory is null, so a library whose
					// factory could not be obtained is never reused and a new load happens.
					foreach (LoadedFilterLibrary loadedLibrary in this.loadedLibraries)
					{
						bool flag = loadedLibrary.Matches(fileExtension, dllName);
						if (flag)
						{
							dITI.wITl.VITc(InH5.AnHh.KnQX(1163787770 << 6 ^ 1772201697 ^ BnLs.inLf.pn4Q.Sn4H) + loadedLibrary.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(888436872 << 4 ^ 811150631 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -1444332519 ^ BnLs.inLf.pn4Q.sn4E), 58);
							result = loadedLibrary.classFactory;
							return result;
						}
					}
				}
				else
				{
					// In manual mode all earlier libraries are freed first, so after this call the
					// list holds at most the library loaded here.
					try
					{
						while (this.loadedLibraries.Count > 0)
						{
							this.loadedLibraries[0].Dispose();
							this.loadedLibraries.RemoveAt(0);
						}
					}
					catch (Exception ex)
					{
						dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1954357114 ^ -1959995948 ^ BnLs.inLf.pn4Q.anLi), InH5.AnHh.KnQX(2047571219 ^ 1728214462 ^ BnLs.inLf.pn4Q.HnLV), 75);
					}
				}
				// For DLL file names starting with a fixed prefix, a folder two levels above the
				// DLL's directory is combined with a fixed subfolder name and, if the check on it
				// passes, set as the DLL search directory before loading. Example: a DLL in A\B\C
				// gives A plus the subfolder; with fewer than two parent levels the base is empty.
				// Errors here are ignored so the load still proceeds.
				try
				{
					FileInfo fileInfo = new FileInfo(dllName);
					bool flag2 = qMW.QM4.StartsWithOrdinalIgnoreCase(fileInfo.Name, new string[] { InH5.AnHh.KnQX(-1031070423 ^ -545120912 ^ BnLs.inLf.pn4Q.HnLV) });
					if (flag2)
					{
						DirectoryInfo directory = fileInfo.Directory;
						string text2 = (directory != null) ? directory.Parent?.Parent?.FullName : null;
						string text = ((text2 != null) ? text2 : "");
						text = bIcc.lIcn.Combine(text, InH5.AnHh.KnQX(746894496 ^ 567044080 ^ BnLs.inLf.pn4Q.Nn4J));
						bool flag3 = bIcc.lIcn.dIcS(text, false);
						if (flag3)
						{
							ElvoRio.BFNativeMethods.SetDllDirectory(text);
						}
					}
				}
				catch
				{
				}
				// A zero handle returns null without adding the entry to the list.
				LoadedFilterLibrary library = new LoadedFilterLibrary(fileExtension, dllName, ElvoRio.BFNativeMethods.LoadLibraryW(dllName));
				bool flag4 = library.libraryHandle == IntPtr.Zero;
				if (flag4)
				{
					result = null;
					return result;
				}
				// Added before the factory is obtained, so Dispose or a later cleanup frees the
				// module even when the following steps return null.
				this.loadedLibraries.Add(library);
				dITI.wITl.VITc(InH5.AnHh.KnQX(1253894659 ^ 1840301593 ^ BnLs.inLf.pn4Q.bnLO) + library.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(746894496 ^ 1470558375 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-767846020 >> 6 ^ -1271480672 ^ BnLs.inLf.pn4Q.Bn4X), 105);
				IntPtr procAddress = ElvoRio.BFNativeMethods.GetProcAddress(library.libraryHandle, InH5.AnHh.KnQX(2072922194 ^ 11125575 ^ BnLs.inLf.pn4Q.WnLy));
				bool flag5 = procAddress != IntPtr.Zero;
				if (!flag5)
				{
					result = null;
					return result;
				}
				// The persist class string becomes the class ID and a fixed string the interface
				// ID; new Guid throws on a badly formatted string, which the outer catch turns
				// into null.
				sILQ.bILH.LE1p createInstance = (sILQ.bILH.LE1p)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(sILQ.bILH.LE1p));
				Guid guid = new Guid(filterPersistClass);
				Guid guid2 = new Guid(InH5.AnHh.KnQX(-53543183 ^ -1062993199 ^ BnLs.inLf.pn4Q.SnW4));
				object obj;
				int num2 = createInstance(ref guid, ref guid2, out obj);
				// A nonzero HRESULT or a null object means no factory.
				bool flag6 = num2 != 0 || obj == null;
				if (flag6)
				{
					result = null;
					return result;
				}
				// The as cast gives null for an object without IClassFactory, so the entry keeps a
				// null factory and the method returns null.
				library.classFactory = (obj as IClassFactory);
				result = library.classFactory;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		private string ReadRegistryDefault(string registryKeyName)
		{
			return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, registryKeyName, "", false);
		}

		private string ReadRegistryValue(string registryKeyName, string registryValueName)
		{
			return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, registryKeyName, registryValueName, false);
		}

		/// <summary>
		/// Returns an IFilter that has loaded the file and passed Init, or null at the first step
		/// that fails.
		/// </summary>
		private IFilter LoadAndInitIFilter(string filename)
		{
			IFilter result;
			HIep.tIew fileExtension = bIcc.lIcn.GetFileExtension(filename);
			TIjB.UIjs filterInfo = this.GetFilterInfo(fileExtension);
			bool flag3 = filterInfo == null;
			if (flag3)
			{
				result = null;
			}
			else
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1382629608 ^ BnLs.inLf.pn4Q.Xn4b) + filterInfo.ToString() + InH5.AnHh.KnQX(~1022739090 ^ -834543491 ^ BnLs.inLf.pn4Q.Nn4J) + filename, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-910786162 ^ -87757858 ^ BnLs.inLf.pn4Q.VnWg), InH5.AnHh.KnQX(-745913582 ^ -752585064 ^ BnLs.inLf.pn4Q.anLi), 147);
				IClassFactory classFactory = this.LoadClassFactory(fileExtension, filterInfo.yIj7, filterInfo.gIjO);
				bool flag4 = classFactory == null;
				if (flag4)
				{
					result = null;
				}
				else
				{
					// The factory creates the object for a fixed interface ID; the result is then
					// checked with as casts, first to IFilter and then to IPersistFile.
					Guid guid = new Guid(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1428709698 ^ BnLs.inLf.pn4Q.Tn48));
					Melvorix.ExceptionHelper.esD(classFactory.CreateInstance(null, ref guid, out object obj), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 168935327 ^ BnLs.inLf.pn4Q.Rn47), "");
					IFilter filter = obj as IFilter;
					bool flag5 = filter == null;
					if (flag5)
					{
						result = null;
					}
					else
					{
						// The filter must also support IPersistFile, since the file is given to it
						// through Load.
						IPersistFile persistFile = filter as IPersistFile;
						bool flag6 = persistFile == null;
						if (flag6)
						{
							lIJf.yIJN.fIJs(filter);
							result = null;
						}
						else
						{
							Melvorix.ExceptionHelper.esD(persistFile.Load(filename, 0), InH5.AnHh.KnQX(-70070245 ^ -157678103 ^ BnLs.inLf.pn4Q.Nn4J), "");
							// Requests canonical paragraphs, hyphens and spaces, hard line breaks,
							// index attributes and filter-owned values; any nonzero Init result
							// drops the filter.
							IFILTER_INIT ifilter_INIT = IFILTER_INIT.CANON_PARAGRAPHS | IFILTER_INIT.HARD_LINE_BREAKS | IFILTER_INIT.CANON_HYPHENS | IFILTER_INIT.CANON_SPACES | IFILTER_INIT.APPLY_INDEX_ATTRIBUTES | IFILTER_INIT.FILTER_OWNED_VALUE_OK;
							IFILTER_FLAGS ifilter_FLAGS;
							bool flag7 = (uint)filter.Init(ifilter_INIT, 0U, IntPtr.Zero, out ifilter_FLAGS) != 0U;
							if (flag7)
							{
								lIJf.yIJN.fIJs(filter);
								result = null;
							}
							else
							{
								result = filter;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Looks up the cache, then resolves the handler class ID and builds the info; an empty
		/// class ID or a missing persist class gives null and nothing is cached.
		/// </summary>
		public TIjB.UIjs GetFilterInfo(HIep.tIew fileExtension)
		{
			TIjB.UIjs filterInfo;
			bool flag = this.filterInfoCache.TryGetValue(fileExtension.CIeo, out filterInfo) && filterInfo != null;
			if (flag)
			{
				return filterInfo;
			}
			string text = this.FindPersistentHandler(fileExtension, true);
			bool flag3 = text == null || text.Length <= 0;
			if (flag3)
			{
				return null;
			}
			filterInfo = this.CreateFilterInfo(fileExtension, text);
			bool flag5 = filterInfo == null;
			if (flag5)
			{
				return null;
			}
			this.filterInfoCache.Add(fileExtension.CIeo, filterInfo);
			return filterInfo;
		}

		/// <summary>
		/// Reads the default value of a key built from a fixed prefix, the class ID and a fixed
		/// suffix; an empty result means the class ID has no usable persist class.
		/// </summary>
		private string GetFilterPersistClass(string cLSID)
		{
			return this.ReadRegistryDefault(InH5.AnHh.KnQX(2128409294 ^ 1377144305 ^ BnLs.inLf.pn4Q.knWf) + cLSID + InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1748588651 ^ BnLs.inLf.pn4Q.anLK));
		}

		/// <summary>
		/// Returns null without a persist class; otherwise reads the DLL path from a key built
		/// around the persist class and records the file version only when GetFileVersion succeeds.
		/// </summary>
		private TIjB.UIjs CreateFilterInfo(HIep.tIew fileExtension, string clsid)
		{
			TIjB.UIjs filterInfo = new TIjB.UIjs(fileExtension, this.GetFilterPersistClass(clsid));
			bool flag = string.IsNullOrEmpty(filterInfo.gIjO);
			TIjB.UIjs result;
			if (flag)
			{
				result = null;
			}
			else
			{
				filterInfo.yIj7 = this.ReadRegistryDefault(InH5.AnHh.KnQX(2047571219 ^ 1154853796 ^ BnLs.inLf.pn4Q.Sn4H) + filterInfo.gIjO + InH5.AnHh.KnQX(-499308115 ^ -13358036 ^ BnLs.inLf.pn4Q.HnLV));
				Version version;
				bool flag2 = bIcc.lIcn.GetFileVersion(filterInfo.yIj7, out version);
				if (flag2)
				{
					filterInfo.GIjJ = version.ToString();
				}
				result = filterInfo;
			}
			return result;
		}

		/// <summary>
		/// Tries the extension's own key first; if that is empty or its persist class lookup is
		/// empty, the ProgId route replaces the value, even with null. Only when dllDefault is true
		/// and the value is still empty is the content type route used.
		/// </summary>
		private string FindPersistentHandler(HIep.tIew fileExtension, bool dllDefault)
		{
			string text = this.ReadRegistryDefault(InH5.AnHh.KnQX(873860987 ^ 2055842677 ^ BnLs.inLf.pn4Q.Qn4F) + fileExtension.CIeo + InH5.AnHh.KnQX(-645596526 ^ -724816798 ^ BnLs.inLf.pn4Q.Nn4J));
			bool flag = string.IsNullOrEmpty(text) || this.GetFilterPersistClass(text).Length == 0;
			if (flag)
			{
				text = this.FindPersistentHandlerByProgId(fileExtension);
			}
			bool flag2 = !dllDefault || !string.IsNullOrEmpty(text);
			if (flag2)
			{
				return text;
			}
			return this.FindPersistentHandlerByContentType(fileExtension);
		}

		/// <summary>
		/// Reads a named value under the extension's key, then a value under the key for that
		/// content type naming another extension. The recursive call passes dllDefault false, so it
		/// tries only the direct and ProgId routes. Example: .x with no handler maps to .y, and
		/// .y's handler is returned.
		/// </summary>
		private string FindPersistentHandlerByContentType(HIep.tIew fileExtension)
		{
			string text = this.ReadRegistryValue(InH5.AnHh.KnQX(-476038363 ^ -474404331 ^ BnLs.inLf.pn4Q.VnWS) + fileExtension.CIeo, InH5.AnHh.KnQX(-499308115 ^ -1053966493 ^ BnLs.inLf.pn4Q.Pn46));
			bool flag = string.IsNullOrEmpty(text);
			string result;
			if (flag)
			{
				result = null;
			}
			else
			{
				HIep.tIew mappedExtension = new HIep.tIew(this.ReadRegistryValue(InH5.AnHh.KnQX(-189008690 ^ -578629942 ^ BnLs.inLf.pn4Q.Tn48) + text, InH5.AnHh.KnQX(-1141904921 ^ -1728086111 ^ BnLs.inLf.pn4Q.Pn46)), true);
				// A content type that maps back to the same extension yields null.
				bool flag2 = fileExtension.bIeq(mappedExtension);
				if (flag2)
				{
					result = null;
				}
				else
				{
					result = this.FindPersistentHandler(mappedExtension, false);
				}
			}
			return result;
		}

		/// <summary>
		/// Three reads in sequence: the extension key's default value names a ProgId, a key built
		/// from the ProgId gives a class ID, and a key built from that class ID gives the handler;
		/// an empty value at the first two steps returns null.
		/// </summary>
		private string FindPersistentHandlerByProgId(HIep.tIew fileExtension)
		{
			string text = this.ReadRegistryDefault(InH5.AnHh.KnQX(724685064 << 1 ^ 1456442456 ^ BnLs.inLf.pn4Q.anLi) + fileExtension.CIeo);
			bool flag = string.IsNullOrEmpty(text);
			if (flag)
			{
				return null;
			}
			string text2 = this.ReadRegistryDefault(InH5.AnHh.KnQX(~1619615880 ^ -582349615 ^ BnLs.inLf.pn4Q.hnWd) + text + InH5.AnHh.KnQX(725043382 << 2 ^ -666503334 ^ BnLs.inLf.pn4Q.tnLM));
			bool flag3 = string.IsNullOrEmpty(text2);
			string result;
			if (flag3)
			{
				result = null;
			}
			else
			{
				result = this.ReadRegistryDefault(InH5.AnHh.KnQX(888436872 << 4 ^ 1785883877 ^ BnLs.inLf.pn4Q.YnLz) + text2 + InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 958152760 ^ BnLs.inLf.pn4Q.Un4d));
			}
			return result;
		}

		/// <summary>
		/// Returns true with the text, or false with an empty text and an error message; exceptions
		/// inside the body are caught and turned into the error.
		/// </summary>
		public bool GetFilterText(string filename, out string text, out string error, uint maxLinesToRead = 99999U)
		{
			error = "";
			bool result;
			try
			{
				// File names starting with a fixed prefix are rejected with a fixed error without
				// loading any filter.
				bool flag = qMW.QM4.StartsWithOrdinalIgnoreCase(bIcc.lIcn.GetFileName(filename, ""), new string[]
				{
					InH5.AnHh.KnQX(-335452966 ^ -461170991 ^ BnLs.inLf.pn4Q.NnL8)
				});
				if (flag)
				{
					text = "";
					error = InH5.AnHh.KnQX(-962612217 ^ -504000824 ^ BnLs.inLf.pn4Q.wn4j);
					result = false;
				}
				else
				{
					bIcc.lIcn.sIcU(filename, true);
					// The filter is wrapped so it is disposed when the block ends, before the
					// finally below frees the libraries in manual mode.
					using (pIJO.AIJB<IFilter> disposableValue = new pIJO.AIJB<IFilter>(true, InH5.AnHh.KnQX(-189008690 ^ -1399013701 ^ BnLs.inLf.pn4Q.Xn4b), this.LoadAndInitIFilter(filename)))
					{
						bool flag2 = disposableValue.UIJ5 == null;
						if (flag2)
						{
							throw new Exception(this.libraryLocation);
						}
						StringBuilder stringBuilder = new StringBuilder();
						bool hasText = false;
						int endOfChunksCount = 0;
						uint lineNumber = 1U;
						// Each pass counts as one line whether it reads a chunk or text, and
						// reaching maxLinesToRead throws. Example: with 3, passes 1 and 2 do work
						// and pass 3 throws; with 0 the loop never runs and an empty text is
						// returned as success.
						while (lineNumber <= maxLinesToRead)
						{
							bool flag7 = lineNumber >= maxLinesToRead;
							if (flag7)
							{
								throw new Exception(InH5.AnHh.KnQX(1481407671 ^ 1849945081 ^ BnLs.inLf.pn4Q.znWL) + vyB.xys.hyK(lineNumber, null));
							}
							// With no text chunk active, the next chunk is fetched; text is read
							// only if GetChunk succeeds and the chunk is flagged as text.
							if (!hasText)
							{
								STAT_CHUNK stat_CHUNK;
								IFILTER_RETURNCODE chunk = disposableValue.kIJ3().GetChunk(out stat_CHUNK);
								hasText = (uint)chunk == 0U && ((IFILTER_CHUNKSTATE)stat_CHUNK.flags).HasFlag(IFILTER_CHUNKSTATE.CHUNK_TEXT);
								bool flag6 = chunk == IFILTER_RETURNCODE.FILTER_E_END_OF_CHUNKS;
								if (flag6)
								{
									endOfChunksCount++;
									// The first end-of-chunks result only uses one pass; the
									// second one ends the loop.
									if (endOfChunksCount > 1)
									{
										break;
									}
								}
								// An end-of-chapter or end-of-paragraph break adds a newline
								// before that chunk's text.
								bool flag13 = stat_CHUNK.breakType == IFILTER_CHUNK_BREAKTYPE.CHUNK_EOC || stat_CHUNK.breakType == IFILTER_CHUNK_BREAKTYPE.CHUNK_EOP;
								if (flag13)
								{
									stringBuilder.AppendLine();
								}
							}
							if (hasText)
							{
								// The count goes in as the buffer size of 8192 and comes back as
								// the number of characters written; it is capped at 8192 so
								// ToString stays within the buffer.
								uint num3 = 8192U;
								StringBuilder stringBuilder2 = new StringBuilder(8192);
								IFILTER_RETURNCODE textResult = disposableValue.kIJ3().GetText(ref num3, stringBuilder2);
								bool flag15 = num3 > 0U && ((uint)textResult == 0U || textResult == IFILTER_RETURNCODE.FILTER_S_LAST_TEXT);
								if (flag15)
								{
									if (num3 > 8192U)
									{
										num3 = 8192U;
									}
									stringBuilder.Append(stringBuilder2.ToString(0, (int)num3));
								}
								// Last text or no more text clears hasText, so the next pass
								// fetches a new chunk.
								bool flag10 = textResult == IFILTER_RETURNCODE.FILTER_S_LAST_TEXT || textResult == IFILTER_RETURNCODE.FILTER_E_NO_MORE_TEXT;
								if (flag10)
								{
									hasText = false;
								}
							}
							lineNumber += 1U;
						}
						text = EVDADOR.StringBuilderExtensions.MZe(stringBuilder);
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				text = "";
				error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
				// An empty formatted message falls back to emergencyError, so a failure always
				// reports some text.
				bool flag17 = error.Length == 0;
				if (flag17)
				{
					error = this.emergencyError;
				}
				result = false;
			}
			finally
			{
				// In manual mode the libraries are freed after every call, on success or failure,
				// after the filter has already been disposed.
				bool flag18 = !this.autoManageLibraryMemory;
				if (flag18)
				{
					try
					{
						while (this.loadedLibraries.Count > 0)
						{
							this.loadedLibraries[0].Dispose();
							this.loadedLibraries.RemoveAt(0);
						}
					}
					catch (Exception ex2)
					{
						dITI.wITl.VITc("", ex2, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1373617747 ^ -611751326 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(-653108458 ^ -1340821128 ^ BnLs.inLf.pn4Q.lnWs), 340);
					}
				}
			}
			return result;
		}
	}
}

namespace TransferTools.Ingestion.Filter.Libraries
{
	/// <summary>
	/// Records which extension and DLL path a native module was loaded for, its handle, and the
	/// class factory that LoadClassFactory sets later.
	/// </summary>
	internal class LoadedFilterLibrary : IDisposable
	{
		internal readonly HIep.tIew fileExtension = new HIep.tIew();
		internal readonly string dllName = "";
		internal readonly IntPtr libraryHandle = IntPtr.Zero;
		internal IClassFactory classFactory;

		internal LoadedFilterLibrary(HIep.tIew fileExtension, string dllName, IntPtr libInstance)
		{
			this.fileExtension = fileExtension;
			this.dllName = dllName;
			this.libraryHandle = libInstance;
		}

		/// <summary>
		/// Without a factory there is no match. If this entry's DLL name ends with a fixed suffix,
		/// both the DLL name and the extension must match; otherwise the DLL name alone decides.
		/// Comparisons ignore case.
		/// </summary>
		internal bool Matches(HIep.tIew fileExtension, string dllName)
		{
			bool flag = this.classFactory == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = qMW.QM4.EndsWithOrdinalIgnoreCase(this.dllName, new string[] { InH5.AnHh.KnQX(-252404653 ^ -1924417096 ^ BnLs.inLf.pn4Q.Wn4G) });
				if (flag2)
				{
					bool flag4 = qMW.QM4.EqualsOrdinalIgnoreCase(this.dllName, new string[] { dllName });
					if (flag4)
					{
						result = this.fileExtension.bIeq(fileExtension);
						return result;
					}
					result = false;
				}
				else
				{
					result = qMW.QM4.EqualsOrdinalIgnoreCase(this.dllName, new string[] { dllName });
				}
			}
			return result;
		}

		/// <summary>
		/// The class factory is passed on first and the module is freed after it, while the
		/// factory's code is still loaded; errors are logged, not thrown.
		/// </summary>
		public void Dispose()
		{
			try
			{
				bool flag = this.classFactory != null;
				if (flag)
				{
					lIJf.yIJN.fIJs(this.classFactory);
				}
				if (this.libraryHandle != IntPtr.Zero)
				{
					ElvoRio.BFNativeMethods.FreeLibrary(this.libraryHandle);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(27544828 ^ 832122194 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(-252404653 ^ -1576042894 ^ BnLs.inLf.pn4Q.Wn4R), 46);
			}
		}

		/// <summary>
		/// Combines the DLL name, extension and formatted handle with fixed separators; used in the
		/// load and reuse log lines.
		/// </summary>
		public override string ToString()
		{
			DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new DefaultInterpolatedStringHandler(4, 3);
			defaultInterpolatedStringHandler.AppendFormatted(this.dllName);
			defaultInterpolatedStringHandler.AppendLiteral(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1733061503 ^ BnLs.inLf.pn4Q.Tn48));
			defaultInterpolatedStringHandler.AppendFormatted(this.fileExtension.CIeo);
			defaultInterpolatedStringHandler.AppendLiteral(InH5.AnHh.KnQX(213156674 ^ 1418773467 ^ BnLs.inLf.pn4Q.Xn4b));
			defaultInterpolatedStringHandler.AppendFormatted(Wma.tme.Skl(this.libraryHandle));
			return defaultInterpolatedStringHandler.ToStringAndClear();
		}
	}
}
