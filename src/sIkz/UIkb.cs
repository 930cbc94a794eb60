/*
 * Filters text against a user query: either a raw regular expression, or a small boolean language
 * of words, quoted phrases, "=" word and "==" exact terms, "{n}" occurrence counts, spaces for
 * AND, '+' for OR, '-' for NOT and parentheses. UpdateQuery runs the nested Parser to get infix
 * Term objects, turns them into postfix with a shunting-yard pass in BuildPostfix, and builds a
 * highlight regex from the operands that are not negated. tI1I evaluates the postfix list on a
 * stack, where each operator pushes back one of two sentinel terms as its result. KI16 and TI1d
 * apply the highlight regex only to text that passes tI1I. UpdateDescription renders the compiled
 * query, or the last error, as localized lines in Description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using qMW;

namespace sIkz
{
	public class UIkb
	{
		/// <summary>
		/// Localized, trimmed summary of the current query or of its error text; only
		/// UpdateDescription sets it, and UpdateQuery calls that in its finally block.
		/// </summary>
		public string Description { get; private set; } = "";

		public enum JnEF
		{
			Html,
			None,
			PlainText
		}

		private JnEF outputFormat = JnEF.PlainText;

		public JnEF QI12()
		{
			return outputFormat;
		}

		/// <summary>
		/// Only stores the format; Description keeps its old wording until UpdateDescription runs
		/// again.
		/// </summary>
		public void jI1U( JnEF format )
		{
			outputFormat = format;
		}

		/// <summary>
		/// True after UpdateQuery caught an exception and stored its message; Reset clears the
		/// message at the start of every update.
		/// </summary>
		public bool FI1g()
		{
			return !string.IsNullOrEmpty( errorText );
		}


		private string queryText = "";

		public string dI1v()
		{
			return queryText;
		}

		private void SetQueryText( string value )
		{
			queryText = value;
		}

		/// <summary>
		/// Highlight regex. In regex mode it is a second instance of the query pattern; otherwise
		/// BuildRegExHighlight builds it from the operands. It is null when the query is empty or
		/// failed.
		/// </summary>
		public Regex KI14 { get; private set; }

		/// <summary>
		/// Source of every localized message, also used by Parser and Term; the constructor rejects
		/// null.
		/// </summary>
		internal readonly zIfU.BFData localization;


		/// <summary>
		/// The postfix list drives evaluation, description and highlighting, and a non-empty list
		/// is what makes LI1W report an active term query.
		/// </summary>
		private readonly List<Term> postfixTerms = new List<Term>();
		private readonly List<Term> infixTerms = new List<Term>();

		/// <summary>
		/// Sentinel results: trueTerm has text "NONE" and IsTrue, falseTerm has "ALL" and IsFalse;
		/// operators push these back in place of their operands.
		/// </summary>
		private readonly Term trueTerm;
		private readonly Term falseTerm;

		private string errorText = "";

		private Regex queryRegex;
		private bool caseSensitive;

		/// <summary>
		/// Shared by every tI1I call and cleared at its start, so evaluations on one instance must
		/// not overlap.
		/// </summary>
		private readonly Stack<Term> evalStack = new Stack<Term>();

		private StringComparison comparison = StringComparison.OrdinalIgnoreCase;
		private RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline;

		/// <summary>
		/// Higher precedence binds tighter, so OR binds tighter than AND: "a b+c" parses to a AND b
		/// OR c and becomes postfix a b c OR AND, meaning a AND (b OR c). NOT is right-associative
		/// with the highest precedence. "(" has 0, so no operator pops past it.
		/// </summary>
		private readonly Dictionary<string, OperatorInfo> operators = new Dictionary<string, OperatorInfo>
		{
			{ "NOT", new OperatorInfo( true, 3 ) },
			{ "OR", new OperatorInfo( false, 2 ) },
			{ "AND", new OperatorInfo( false, 1 ) },
			{ "(", new OperatorInfo( false, 0 ) }
		};

		/// <summary>
		/// Sentinels exist before UpdateQuery runs. A bad query does not throw out of the
		/// constructor; it is stored as error text instead.
		/// </summary>
		public UIkb( zIfU.BFData localization, string query, bool isQueryRegExPattern, bool isCaseSensitive, JnEF output )
		{
			this.localization = localization ??
				throw new Exception( "A BFTextQuery must have a Localization object." );

			jI1U( output );

			trueTerm = new Term( this, "NONE", -1, Term.TermKind.Contains );
			falseTerm = new Term( this, "ALL", -1, Term.TermKind.Contains );

			UpdateQuery( query, isQueryRegExPattern, isCaseSensitive );
		}


		/// <summary>
		/// Replaces the compiled query. An empty query leaves no terms, so tI1I accepts everything.
		/// Regex mode validates the pattern and compiles it twice, once for matching and once as
		/// KI14. Otherwise the parsed terms get word patterns, are converted to postfix, and feed
		/// the highlight regex. Any exception is logged, clears the compiled state and becomes the
		/// error text.
		/// </summary>
		public void UpdateQuery( string query, bool isQueryRegExPattern, bool isCaseSensitive )
		{
			List< Term > q2;
			string e1;

			try
			{
				SetQueryText( query );

				// Runs after the text is stored, so dI1v still returns an empty or failed query.
				// It runs before the case options are set because Reset clears caseSensitive.
				Reset();

				caseSensitive = isCaseSensitive;

				if( caseSensitive )
				{
					comparison = StringComparison.Ordinal;

					regexOptions = RegexOptions.Compiled | RegexOptions.Singleline;
				}
				else
				{
					comparison = StringComparison.OrdinalIgnoreCase;

					regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline;
				}

				queryRegex = null;

				KI14 = null;

				if( query.Length == 0 )
				{
					return;
				}

				if( isQueryRegExPattern )
				{
					// A rejected pattern throws inside the try, so the catch below turns it into
					// error text.
					if( !JI7F.eI7g.IsPatternValid( query ) )
					{
						throw new Exception( "Tag parse error in: " + query );
					}

					queryRegex = new Regex( query, regexOptions );

					KI14 = new Regex( query, regexOptions );

					dITI.wITl.VITc( "Regular expression query: " + dI1v(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true );

					return;
				}

				// A fresh Parser per update; its error message becomes the stored error text
				// through the catch.
				if( !new Parser( this ).Parse( query, out q2, out e1 ) )
				{
					throw new Exception( e1 );
				}

				// Only Word terms get a Pattern, bounded by word boundaries: "\b(word)\b".
				foreach( Term t in q2 )
				{
					t.BuildRegex( isCaseSensitive );
				}

				// Order matters: BuildPostfix reads infixTerms and fills postfixTerms, which
				// BuildRegExHighlight then needs.
				infixTerms.AddRange( q2 );

				BuildPostfix( infixTerms );

				BuildRegExHighlight();
			}
			catch( Exception e2 )
			{
				dITI.wITl.VITc( "", e2, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true );

				// Discards partly built lists, so LI1W reports no query while the error is shown.
				Reset();

				errorText = e2.Message;
			}
			finally
			{
				UpdateDescription();
			}
		}


		/// <summary>
		/// Leaves queryText, outputFormat, comparison and regexOptions untouched.
		/// </summary>
		private void Reset()
		{
			postfixTerms.Clear();
			infixTerms.Clear();
			
			caseSensitive = false;
		
			Description = "";
			errorText = "";
		
			queryRegex = null;
			KI14 = null;
		}


		/// <summary>
		/// Checks run in order: stored error text wins, then regex mode, and an empty query gives
		/// "". A word term without word characters at both ends adds a warning line first. One or
		/// two postfix items get single-sentence shortcuts. Longer lists are walked like an
		/// evaluation, emitting marker-prefixed lines that are finally swapped for localized
		/// phrases. Any exception leaves Description empty.
		/// </summary>
		public void UpdateDescription()
		{
			Stack<Term> s;
			List<string> l;

			string last;
			string text;

			try
			{
				Description = "";

				s = new Stack< Term >();
				l = new List< string >();

				last = "";

				// Case-sensitivity header; it is appended only by the full display at the end.
				text = caseSensitive ?
					IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_CaseSensitive ) + Environment.NewLine :
					"";

				if( errorText.Length > 0 )
				{
					Description = errorText;

					return;
				}

				if( queryRegex != null )
				{
					Description =
						"RegExp: " + queryRegex.ToString();

					return;
				}

				if( !LI1W() )
				{
					Description = "";

					return;
				}

				foreach( Term t in postfixTerms )
				{
					// The loop breaks at the first offending word term, so the warning appears at
					// most once.
					if( t.Kind == Term.TermKind.Word && !t.HasValidBoundary() )
					{
						Description =
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorInvalidWordBoundary ) +
							Environment.NewLine + Environment.NewLine;

						break;
					}
				}

				// Quick short cuts for output clarity.

				if( postfixTerms.Count == 1 && !postfixTerms[ 0 ].IsOperator() )
				{
					switch( postfixTerms[ 0 ].Kind )
					{
					case Term.TermKind.Exact:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustEqual ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;

					case Term.TermKind.Contains:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustContain ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;

					case Term.TermKind.Word:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustHave ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;
					}

					return;
				}

				// A two-item postfix is read as an operand followed by NOT, the shape a leading
				// '-' produces: "-dog" gives dog NOT and is shown as must not contain dog.
				if( postfixTerms.Count == 2 )
				{
					switch( postfixTerms[ 0 ].Kind )
					{
					case Term.TermKind.Word:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotHave ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;

					case Term.TermKind.Exact:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotEqual ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;

					case Term.TermKind.Contains:
						Description +=

							IIM.fIi.wIZ( QI12() ) +
							localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotContain ) + ": " +
							postfixTerms[ 0 ].ToString();

						break;
					}

					return;
				}

				// Full query display.

				foreach( Term t in postfixTerms )
				{
					if( !t.IsOperator() )
					{
						s.Push( t );

						last = t.ToString();

						continue;
					}

					switch( t.Logic )
					{
					case TermLogic.And:
						// After an OR, its operands are already in l as may-lines, so only the
						// remaining operand is popped as a must-line; otherwise up to two operands
						// become must-lines.
						if( last.Equals( "OR", StringComparison.OrdinalIgnoreCase ) )
						{
							if( s.Count > 0 )
							{
								LocalAddLine( s.Pop(), "[has:>", "[like:>", "[is:>" );
							}
						}
						else
						{
							for( int n = 0; n < 2 && s.Count > 0; ++n )
							{
								LocalAddLine( s.Pop(), "[has:>", "[like:>", "[is:>" );
							}
						}

						// AND right after NOT promotes may-markers in the last two lines to must;
						// with fewer than two lines the start index is negative and nothing
						// changes.
						if( last.Equals( "NOT", StringComparison.OrdinalIgnoreCase ) )
						{
							for( int n = l.Count - 2; n >= 0 && n < l.Count; ++n )
							{
								l[ n ] = l[ n ].
									Replace( "[?has:>", "[has:>" ).
									Replace( "[?like:>", "[like:>" ).
									Replace( "[?is:>", "[is:>" );
							}
						}

						break;

					case TermLogic.Or:
						// Mirror of the AND case: after an AND only one operand is popped, and
						// popped operands are written as may-lines.
						if( last.Equals( "AND", StringComparison.OrdinalIgnoreCase ) )
						{
							if( s.Count > 0 )
							{
								LocalAddLine( s.Pop(), "[?has:>", "[?like:>", "[?is:>" );
							}
						}
						else
						{
							for( int n = 0; n < 2 && s.Count > 0; ++n )
							{
								LocalAddLine( s.Pop(), "[?has:>", "[?like:>", "[?is:>" );
							}
						}

						break;

					case TermLogic.Not:
						// NOT applied to an AND result turns the must-markers in the last two
						// lines into may-not markers.
						if( last.Equals( "AND", StringComparison.OrdinalIgnoreCase ) )
						{
							for( int n = l.Count - 2; n >= 0 && n < l.Count; ++n )
							{
								if( l[ n ].Contains( ":>" ) )
								{
									l[ n ] = l[ n ].
										Replace( "[has:>", "[?not:>" ).
										Replace( "[like:>", "[?unlike:>" ).
										Replace( "[is:>", "[?isnt:>" );
								}
							}
						}
						else if( last.Equals( "OR", StringComparison.OrdinalIgnoreCase ) )
						{
							// NOT applied to an OR result turns its may-markers into must-not
							// markers.
							for( int n = l.Count - 2; n >= 0 && n < l.Count; ++n )
							{
								if( l[ n ].Contains( "[?" ) )
								{
									l[ n ] = l[ n ].
										Replace( "[?has:>", "[not:>" ).
										Replace( "[?like:>", "[unlike:>" ).
										Replace( "[?is:>", "[isnt:>" );
								}
							}
						}
						else if( s.Count > 0 )
						{
							LocalAddLine( s.Pop(), "[not:>", "[unlike:>", "[isnt:>" );
						}

						break;
					}

					// Operators set last to their own text, so the next operator can see whether
					// AND, OR or NOT came just before.
					last = t.Text;
				}

				// Each marker starts with "[" and ends with ":>", and none is a substring of
				// another, so the order of these replacements does not change the result.
				foreach( string q in l )
				{
					text +=

						q.Replace( "[has:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustContain ) ).
							Replace( "[not:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotContain ) ).
							Replace( "[?has:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayContain ) ).
							Replace( "[?not:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayNotContain ) ).
							Replace( "[like:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustHave ) ).
							Replace( "[unlike:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotHave ) ).
							Replace( "[is:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustEqual ) ).
							Replace( "[isnt:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MustNotEqual ) ).
							Replace( "[?is:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayEqual ) ).
							Replace( "[?isnt:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayNotEqual ) ).
							Replace( "[?like:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayHave ) ).
							Replace( "[?unlike:>", IIM.fIi.wIZ( QI12() ) + localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_MayNotHave ) ) +
							Environment.NewLine;
				}

				Description += text;
			}
			catch( Exception e3 )
			{
				dITI.wITl.VITc( "", e3, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true );

				Description = "";
			}
			finally
			{
				Description = Description.Trim();
			}

			return;

			// Contains, Word and Exact terms take the first, second and third marker passed in.
			void LocalAddLine( Term term, string contains, string word, string exact )
			{
				switch( term.Kind )
				{
				case Term.TermKind.Contains:
					l.Add( contains + term.ToString() );
					break;

				case Term.TermKind.Word:
					l.Add( word + term.ToString() );
					break;

				case Term.TermKind.Exact:
					l.Add( exact + term.ToString() );
					break;
				}
			}
		}


		/// <summary>
		/// Converts infixTerms into postfixTerms, which UpdateQuery has already emptied. "(" is
		/// pushed as an operator. ")" is an operand-kind term recognised only by its text; it pops
		/// operators back to the matching "(" and drops both brackets.
		/// </summary>
		private void BuildPostfix( List< Term > terms )
		{
			Stack< Term > pending = new Stack<Term>();

			// True when the previous item was an operand, so two adjacent operands get an AND
			// appended after the second; any operator or bracket resets it.
			bool b = false;

			foreach( Term q in terms )
			{
				if( q.Text.Equals( "(", StringComparison.OrdinalIgnoreCase ) )
				{
					pending.Push( q );

					b = false;
				}
				else if( q.Text.Equals( ")", StringComparison.OrdinalIgnoreCase ) )
				{
					while( !pending.Peek().Text.Equals( "(", StringComparison.OrdinalIgnoreCase ) )
					{
						if( pending.Count > 0 )
						{
							postfixTerms.Add( pending.Pop() );
						}
					}

					if( pending.Count > 0 )
					{
						pending.Pop();
					}

					b = false;
				}
				else if( q.IsOperator() &&
					q.Operator != null )
				{
					OperatorInfo r =
						q.Operator;

					while( pending.Count > 0 )
					{
						OperatorInfo e =
							pending.Peek()?.Operator;

						if( e == null )
						{
							throw new Exception(
								"Encountered operator explained but peeked on op isn't operator." );
						}

						// Stops popping when the incoming operator binds tighter than the top, or
						// ties with it and is right-associative; otherwise the top goes to the
						// output first.
						if( ( r.RightAssociative || r.Precedence > e.Precedence ) &&
							r.Precedence >= e.Precedence )
						{
							break;
						}

						postfixTerms.Add( pending.Pop() );
					}

					pending.Push( q );

					b = false;
				}
				else
				{
					postfixTerms.Add( q );

					if( b )
					{
						postfixTerms.Add( new Term( this, "AND", operators[ "AND" ] ) );
					}
					else
					{
						b = true;
					}
				}
			}

			// Leftover operators are emitted most recently pushed first.
			while( pending.Count > 0 )
			{
				postfixTerms.Add( pending.Pop() );
			}
		}


		/// <summary>
		/// Pushes an escaped pattern for each operand, wrapping word terms in "\b(...)\b", and lets
		/// NOT drop patterns so negated text is not highlighted. Example: cat dog NOT AND pushes
		/// cat and dog, NOT pops dog, and KI14 becomes "(cat)". Failures are logged and leave KI14
		/// null.
		/// </summary>
		private void BuildRegExHighlight()
		{
			if( postfixTerms.Count == 0 )
			{
				return;
			}

			try
			{
				Stack< string > s = new Stack< string >();

				// An operand placeholder, so a NOT at the start sees no AND or OR before it.
				Term previous = new Term( this, "", -1, Term.TermKind.Contains );

				foreach( Term r in postfixTerms )
				{
					if( r.IsOperator() )
					{
						if( r.Logic == TermLogic.Not )
						{
							// NOT applied to an AND or OR result pops one extra pattern on top of
							// the pop below, dropping both operands of that result.
							if( s.Count > 1 && previous.IsOperator() && previous.Logic == TermLogic.And )
							{
								s.Pop();
							}
							else if( previous.Logic == TermLogic.Or )
							{
								s.Pop();
							}

							if( s.Count > 0 )
							{
								s.Pop();
							}
						}
					}
					else if( r.Kind == Term.TermKind.Word )
					{
						s.Push( "\\b(" + Regex.Escape( r.Text ) + ")\\b" );
					}
					else
					{
						s.Push( Regex.Escape( r.Text ) );
					}

					previous = r;
				}

				// Stack.ToArray lists the most recently pushed first, so later operands come first
				// in the alternation.
				KI14 = new Regex( "(" + string.Join( "|", s.ToArray() ) + ")", regexOptions );
			}
			catch( Exception e4 )
			{
				dITI.wITl.VITc( "", e4, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true );
			}
		}


		/// <summary>
		/// Text is trimmed first. No active query matches everything, and regex mode only tests the
		/// pattern. A single uncounted operand is tested directly; anything else is evaluated on
		/// evalStack.
		/// </summary>
		public bool tI1I( string text )
		{
			text = text.Trim( iv8.uvt.mrd );

			if( !LI1W() )
			{
				return true;
			}

			if( queryRegex != null )
			{
				return queryRegex.IsMatch( text );
			}

			// Fast path for a single operand with no count: Word uses the word-bounded Pattern, Exact
			// compares the whole text, and Contains searches for a substring.
			if( postfixTerms.Count == 1 && !postfixTerms[0].HasCount() )
			{
				if( postfixTerms[0].Kind == Term.TermKind.Word )
				{
					Regex r0 = postfixTerms[0].Pattern;

					return r0 != null ?
						r0.IsMatch( text ) :
						false;
				}

				if( postfixTerms[0].Kind == Term.TermKind.Exact )
				{
					return text.Equals( postfixTerms[0].Text, comparison );
				}

				return text.IndexOf( postfixTerms[0].Text, comparison ) != -1;
			}
				
			// A counted operand is resolved at once into a sentinel. A plain operand is pushed as
			// it is and tested only when an operator pops it.
			evalStack.Clear();

			foreach( Term t in postfixTerms )
			{
				if( !t.IsOperator() )
				{
					if( t.HasCount() )
					{
						evalStack.Push( EvaluateCount( t, text ) );
					}
					else
					{
						evalStack.Push( t );
					}

					continue;
				}

				switch( t.Logic )
				{
				case TermLogic.Not:
					if( evalStack.Count > 0 )
					{
						evalStack.Push( EvaluateNot( evalStack.Pop(), text ) );
					}
					break;

				case TermLogic.Or:
					if( evalStack.Count > 1 )
					{
						// The first Pop is the right operand and becomes first, because C#
						// evaluates arguments left to right.
						evalStack.Push( EvaluateOr( evalStack.Pop(), evalStack.Pop(), text ) );
					}
					else if( evalStack.Count > 0 )
					{
						// A lone operand is paired with a sentinel: falseTerm for OR, and trueTerm
						// for AND below.
						evalStack.Push( EvaluateOr( evalStack.Pop(), falseTerm, text ) );
					}
					break;

				case TermLogic.And:
					if( evalStack.Count > 1 )
					{
						evalStack.Push( EvaluateAnd( evalStack.Pop(), evalStack.Pop(), text ) );
					}
					else if( evalStack.Count > 0 )
					{
						evalStack.Push( EvaluateAnd( evalStack.Pop(), trueTerm, text ) );
					}
					break;
				}
			}

			// Every operator leaves the true or false sentinel on the stack, and IsTrueText checks
			// for the true sentinel's text "NONE". A stack left empty counts as a match.
			return evalStack.Count <= 0 || 
				IsTrueText( evalStack.Pop()?.Text );
		}


		/// <summary>
		/// Null gives false, and a true sentinel on either side gives true. Otherwise first is
		/// matched by kind, and second is tried only if first fails. Contains uses IndexOf, Word
		/// the term's Pattern, and Exact whole-text equality, all under the query's comparison.
		/// </summary>
		private Term EvaluateOr( Term first, Term second, string text )
		{
			bool firstMatch;
			bool secondMatch;

			if( first == null )
			{
				return falseTerm;
			}

			if( second == null )
			{
				return falseTerm;
			}

			if( first.IsTrue )
			{
				return trueTerm;
			}

			if( second.IsTrue )
			{
				return trueTerm;
			}

			switch( first.Kind )
			{
			case Term.TermKind.Contains:
				firstMatch = text.IndexOf( first.Text, comparison ) != -1;
				break;

			case Term.TermKind.Word:
				firstMatch = first.Pattern != null ?
					first.Pattern.IsMatch( text ) :
					false;
				break;

			case Term.TermKind.Exact:
				firstMatch = text.Equals( first.Text, comparison );
				break;

			default:
				firstMatch = false;
				break;
			}

			if( firstMatch )
			{
				return trueTerm;
			}

			switch( second.Kind )
			{
			case Term.TermKind.Contains:
				secondMatch = text.IndexOf( second.Text, comparison ) != -1;
				break;

			case Term.TermKind.Word:
				secondMatch = second.Pattern != null ?
					second.Pattern.IsMatch( text ) :
					false;
				break;

			case Term.TermKind.Exact:
				secondMatch = text.Equals( second.Text, comparison );
				break;

			default:
				secondMatch = false;
				break;
			}

			return secondMatch ? trueTerm : falseTerm;
		}


		/// <summary>
		/// Null or a false sentinel gives false at once, and a true sentinel counts as matched
		/// without testing the text. Second is matched only when first succeeds.
		/// </summary>
		private Term EvaluateAnd( Term first, Term second, string text )
		{
			bool firstMatch;
			bool secondMatch;

			if( first == null )
			{
				return falseTerm;
			}

			if( second == null )
			{
				return falseTerm;
			}

			if( first.IsFalse )
			{
				return falseTerm;
			}

			if( second.IsFalse )
			{
				return falseTerm;
			}

			if( first.IsTrue )
			{
				firstMatch = true;
			}
			else
			{
				switch( first.Kind )
				{
				case Term.TermKind.Contains:
					firstMatch = text.IndexOf( first.Text, comparison ) != -1;
					break;

				case Term.TermKind.Word:
					firstMatch = first.Pattern != null ?
						first.Pattern.IsMatch( text ) :
						false;
					break;

				case Term.TermKind.Exact:
					firstMatch = text.Equals( first.Text, comparison );
					break;

				default:
					firstMatch = false;
					break;
				}
			}

			if( !firstMatch )
			{
				return falseTerm;
			}

			if( second.IsTrue )
			{
				return trueTerm;
			}

			switch( second.Kind )
			{
			case Term.TermKind.Contains:
				secondMatch = text.IndexOf( second.Text, comparison ) != -1;
				break;

			case Term.TermKind.Word:
				secondMatch = second.Pattern != null ?
					second.Pattern.IsMatch( text ) :
					false;
				break;

			case Term.TermKind.Exact:
				secondMatch = text.Equals( second.Text, comparison );
				break;

			default:
				secondMatch = false;
				break;
			}

			return secondMatch ? trueTerm : falseTerm;
		}


		/// <summary>
		/// Sentinels flip directly. An operand is matched by kind and the result inverted; null
		/// gives false.
		/// </summary>
		private Term EvaluateNot( Term term, string text )
		{
			bool h;

			if( term == null )
			{
				return falseTerm;
			}

			if( term.IsTrue )
			{
				return falseTerm;
			}

			if( term.IsFalse )
			{
				return trueTerm;
			}

			switch( term.Kind )
			{
			case Term.TermKind.Exact:
				h = text.Equals( term.Text, comparison );
				break;

			case Term.TermKind.Word:
				h = term.Pattern != null ?
					term.Pattern.IsMatch( text ) :
					false;
				break;

			case Term.TermKind.Contains:
				h = text.IndexOf( term.Text, comparison ) != -1;
				break;

			default:
				h = false;
				break;
			}

			return h ? falseTerm : trueTerm;
		}


		/// <summary>
		/// True only when the text occurs exactly Count times, with non-overlapping matches. The
		/// loop stops at Count+1 hits, so more occurrences than Count give false. Example: "aa" in
		/// "aaaaa" with {2} finds 2 and is true; with {1} it finds 2 and is false. The search
		/// follows the query's case setting.
		/// </summary>
		private Term EvaluateCount( Term term, string text )
		{
			if( term == null )
			{
				return falseTerm;
			}

			int index = 0;

			int found;

			int n = 0;

			while( n < term.Count + 1 )
			{
				found = text.IndexOf( term.Text, index, comparison );

				if( found == -1 )
				{
					break;
				}

				index = found + term.Text.Length;

				++n;
			}

			return n == term.Count ? trueTerm : falseTerm;
		}


		/// <summary>
		/// Compares with the true sentinel's text; a null text is no match.
		/// </summary>
		private bool IsTrueText( string theInfo )
		{
			if( theInfo == null )
			{
				return false;
			}
			return qMW.QM4.EqualsOrdinalIgnoreCase( theInfo, new string[] { trueTerm.Text } );
		}


		/// <summary>
		/// Returns the first highlight match, or null when there is no query or the subject fails
		/// tI1I. tI1I tests a trimmed copy, but the match runs on the untrimmed subject, so indexes
		/// refer to the original string.
		/// </summary>
		public Match KI16( string subject )
		{
			// Also does not match if no matching components.

			if( !LI1W() )
			{
				return null;
			}

			if( !tI1I( subject ) )
			{
				return null;
			}

			if( KI14 != null )
			{
				return KI14.Match( subject );
			}

			if( queryRegex != null )
			{
				return queryRegex.Match( subject );
			}

			return null;
		}


		/// <summary>
		/// Same gates as KI16, but returns every match.
		/// </summary>
		public MatchCollection TI1d( string subject )
		{
			// Also does not match if no matching components.

			if( !LI1W() )
			{
				return null;
			}

			if( !tI1I( subject ) )
			{
				return null;
			}

			if( KI14 != null )
			{
				return KI14.Matches( subject );
			}

			if( queryRegex != null )
			{
				return queryRegex.Matches( subject );
			}

			return null;
		}


		/// <summary>
		/// False for an empty or failed query.
		/// </summary>
		public bool LI1W()
		{
			return
				postfixTerms.Count > 0 ||
				queryRegex != null;
		}


		public bool QI1D()
		{
			return queryRegex != null;
		}


		/// <summary>
		/// Dump of the postfix list, one term per CRLF-terminated line.
		/// </summary>
		public string nI10()
		{
			string s0 = "";
			
			
			using( List<Term>.Enumerator q1 = postfixTerms.GetEnumerator() )
			{
				while( q1.MoveNext() )
				{
					Term q0 = q1.Current;

					s0 += q0.ToString() + "\r\n";
				}
			}

			return s0;
		}


		public string oI19()
		{
			string s0 = "";

			foreach( Term t in infixTerms )
			{
				s0 += t.ToString() + "\r\n";
			}

			return s0;
		}


		/// <summary>
		/// Operands and "(" carry None.
		/// </summary>
		private enum TermLogic
		{
			None,

			And,

			Or,

			Not
		}


		private class OperatorInfo
		{
			internal readonly bool RightAssociative;

			internal readonly int Precedence;

			internal OperatorInfo( bool rightAssociative, int precedence )
			{
				RightAssociative = rightAssociative;

				Precedence = precedence;
			}
		}


		/// <summary>
		/// Manages advanced search string.
		/// Makes querying advanced search string as a complex AND OR NOT (),
		/// and phrase escaped search string, simpler.
		/// </summary>
		private class Parser
		{
			private readonly UIkb owner;

			/// <summary>
			/// Characters of the term being read; ParseTerm clears it.
			/// </summary>
			private readonly StringBuilder text = new StringBuilder();

			private readonly StringBuilder count = new StringBuilder();

			/// <summary>
			/// Contains unless '=' or '==' precedes the term.
			/// </summary>
			private Term.TermKind kind;

			private string source = "";
			private int position;

			/// <summary>
			/// Parse clears this list and returns it by reference.
			/// </summary>
			private readonly List<Term> terms = new List<Term>();


			/// <summary>
			/// A bare word starts with an ASCII letter, digit, underscore or hyphen, and later
			/// characters may be ASCII letters, digits or underscore; a backslash escapes any single
			/// character. Inside quotes any character but the closing quote continues a phrase.
			/// </summary>
			private readonly Regex wordStartRegex = new Regex(
				"^[a-zA-Z_0-9-]$", RegexOptions.IgnoreCase );
			private readonly Regex wordCharRegex = new Regex(
				"^[a-zA-Z_0-9]$", RegexOptions.IgnoreCase );
			private readonly Regex phraseCharRegex = new Regex(
				"^[^\"\\x00]$", RegexOptions.IgnoreCase );


			internal Parser( UIkb owner )
			{
				this.owner = owner;
			}


			private bool HasMore()
			{
				return !string.IsNullOrEmpty( source ) && position != source.Length;
			}


			/// <summary>
			/// Returns '\0' at the end instead of throwing. The phrase regex excludes NUL, which
			/// ends a phrase at the end of input.
			/// </summary>
			private char Next()
			{
				if( !HasMore() )
				{
					return '\0';
				}

				return source[position++];
			}


			private char Peek()
			{
				if( !HasMore() )
				{
					return '\0';
				}

				return source[position];
			}


			/// <summary>
			/// On failure, the exception message is returned along with the terms read so far.
			/// </summary>
			internal bool Parse( string query, out List< Term > inFixQuery, out string error )
			{
				try
				{
					source = query;

					position = 0;

					terms.Clear();

					ParseQuery();

					error = "";

					inFixQuery = terms;

					return true;
				}
				catch( Exception e5 )
				{
					inFixQuery = terms;

					error = e5.Message;

					return false;
				}
			}


			private void ParseQuery()
			{
				SkipSpaces();

				ParseExpressions();

				SkipSpaces();
			}


			private void ParseExpressions()
			{
				ParseExpression();

				ParseMoreExpressions();
			}


			private void ParseMoreExpressions()
			{
				if( !HasMore() )
				{
					return;
				}

				ParseExpression();

				ParseMoreExpressions();
			}


			/// <summary>
			/// An expression starting with a space, '+' or '-' is one operator plus one factor;
			/// anything else starts a sequence of factors joined by operators.
			/// </summary>
			private void ParseExpression()
			{
				char b0 = Peek();

				if( b0 == ' ' || b0 == '+' || b0 == '-' )
				{
					ParseOperatorAndFactor();
				}
				else
				{
					ParseFactorSequence();
				}
			}


			private void ParseOperatorAndFactor()
			{
				ParseOperator();

				ParseFactor();
			}


			private void ParseFactorSequence()
			{
				ParseFactor();

				ParseMoreFactors();
			}


			private void ParseMoreFactors()
			{
				char b0 = Peek();

				if( b0 != ' ' && b0 != '+' && b0 != '-' )
				{
					return;
				}

				ParseOperator();

				ParseFactor();

				ParseMoreFactors();
			}


			/// <summary>
			/// After '(' exactly one expression is read and must end at ')'; that expression may be
			/// a factor sequence, so "(a b)" parses.
			/// </summary>
			private void ParseFactor()
			{
				if( Peek() != '(' )
				{
					ParseTerm();

					return;
				}

				Next();

				terms.Add( new Term( owner, "(", owner.operators[ "(" ] ) );

				ParseExpression();

				if( Next() != ')' )
				{
					throw 
						new Exception
						( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorBracketMismatch ) );
				}

				terms.Add( new Term( owner, ")", -1, Term.TermKind.Contains ) );
			}


			/// <summary>
			/// Example: "==abc{2}" gives an Exact term "abc" with count 2, and "dog" gives a
			/// Contains term with count -1.
			/// </summary>
			private void ParseTerm()
			{
				int n0;

				text.Remove( 0, text.Length );

				count.Remove( 0, count.Length );

				kind = Term.TermKind.Contains;

				ParseOptionalMatchMode();

				ParseText();

				ParseOptionalCount();

				// No term is added when no text was read, as at the end of input after a trailing
				// space or for an empty quoted phrase.
				if( text.Length == 0 )
				{
					return;
				}

				// -1 marks no count, the value HasCount tests for.
				n0 = count.Length > 0 ?
					G9H.L9r.A9B( count.ToString() ) :
					-1;

				terms.Add(
					new Term( owner, text.ToString(), n0, kind ) );
			}


			private void ParseText()
			{
				if( Peek() != '\"' )
				{
					ParseWord();

					return;
				}

				Next();

				ParsePhrase();

				if( Peek() != '\"' )
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorExpectedQuote, position + 1 ) );
				}

				Next();
			}


			private void ParsePhrase()
			{
				ParsePhraseChar();

				ParseMorePhraseChars();
			}


			private void ParseMorePhraseChars()
			{
				char c0 = Peek();

				if( !phraseCharRegex.IsMatch( c0.ToString() ) && c0 != '\\' )
				{
					return;
				}

				ParsePhraseChar();

				ParseMorePhraseChars();
			}


			/// <summary>
			/// Stops at a quote without consuming it, so ParseText can check for the closing quote.
			/// </summary>
			private void ParsePhraseChar()
			{
				char c0 = Peek();

				if( c0 == '\"' )
				{
					return;
				}

				if( c0 == '\\' )
				{
					ParseEscape();
				}
				else
				{
					text.Append( Next() );
				}
			}


			/// <summary>
			/// Drops the backslash and appends the next character literally; a backslash as the
			/// last character is an error.
			/// </summary>
			private void ParseEscape()
			{
				Next();

				if( !HasMore() )
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorEscapeCharAtEnd ) );
				}

				text.Append( Next() );
			}


			private void ParseWord()
			{
				ParseWordStart();

				ParseMoreWordChars();
			}


			private void ParseMoreWordChars()
			{
				char c0 = Peek();

				if( !wordCharRegex.IsMatch( c0.ToString() ) && c0 != '\\' )
				{
					return;
				}

				ParseWordChar();

				ParseMoreWordChars();
			}


			/// <summary>
			/// At the end of input nothing is read, which leaves the term empty. A hyphen can start
			/// a word only where ParseExpression has not already taken it as an operator, as right
			/// after '='. position + 1 reports a one-based column.
			/// </summary>
			private void ParseWordStart()
			{
				char c0 = Peek();

				if( c0 == '\0' )
				{
					return;
				}

				if( c0 == '\\' )
				{
					ParseEscape();
				}
				else if( wordStartRegex.IsMatch( c0.ToString() ) )
				{
					text.Append( Next() );
				}
				else
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorInvalidChar, c0, position + 1 ) );
				}
			}


			private void ParseWordChar()
			{
				char c0 = Peek();

				if( c0 == '\0' )
				{
					return;
				}

				if( c0 == '\\' )
				{
					ParseEscape();
				}
				else if( wordCharRegex.IsMatch( c0.ToString() ) )
				{
					text.Append( Next() );
				}
				else
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorInvalidChar, c0, position + 1 ) );
				}
			}


			/// <summary>
			/// Consumes '{', at least one digit, then requires '}'; "{}" fails in ParseDigit.
			/// </summary>
			private void ParseCount()
			{
				Next();

				ParseNumber();

				if( Next() != '}' )
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorExpectedMatchCountChar, position + 1 ) );
				}
			}


			private void ParseNumber()
			{
				ParseDigit();

				ParseMoreDigits();
			}


			private void ParseMoreDigits()
			{
				if( !char.IsDigit( Peek() ) )
				{
					return;
				}

				ParseDigit();

				ParseMoreDigits();
			}


			private void ParseDigit()
			{
				if( !char.IsDigit( Peek() ) )
				{
					throw new Exception( owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_ErrorInvalidDigit, position + 1 ) );
				}

				count.Append( Next() );
			}


			private void ParseOptionalCount()
			{
				if( Peek() != '{' )
				{
					return;
				}

				ParseCount();
			}


			/// <summary>
			/// '=' makes a Word term and a second '=' an Exact term; both signs are consumed.
			/// </summary>
			private void ParseOptionalMatchMode()
			{
				if( Peek() != '=' )
				{
					return;
				}

				ParseMatchMode();
			}


			private void ParseMatchMode()
			{
				ParseWordMode();

				ParseOptionalExactMode();
			}


			private void ParseWordMode()
			{
				Next();

				kind = Term.TermKind.Word;
			}


			private void ParseOptionalExactMode()
			{
				if( Peek() == '=' )
				{
					ParseExactMode();
				}
			}


			private void ParseExactMode()
			{
				Next();

				kind = Term.TermKind.Exact;
			}


			/// <summary>
			/// '+' adds OR and '-' adds NOT, preceded by AND once a term exists; bare spaces add
			/// AND. Nothing is added at the end of input, and '+' or a space before the first term
			/// adds nothing, so "-dog" is just NOT dog and "a -b" is a AND NOT b.
			/// </summary>
			private void ParseOperator()
			{
				char k;

				SkipSpaces();

				k = Peek();

				if( k == '+' )
				{
					Next();

					if( terms.Count != 0 && HasMore() )
					{
						terms.Add( new Term( owner, "OR", owner.operators[ "OR" ] ) );
					}

					SkipSpaces();

					return;
				}

				if( k == '-' )
				{
					Next();

					if( HasMore() )
					{
						if( terms.Count != 0 )
						{
							terms.Add( new Term( owner, "AND", owner.operators[ "AND" ] ) );
						}

						terms.Add( new Term( owner, "NOT", owner.operators[ "NOT" ] ) );
					}

					SkipSpaces();

					return;
				}

				if( terms.Count != 0 && HasMore() )
				{
					terms.Add( new Term( owner, "AND", owner.operators[ "AND" ] ) );
				}
			}


			/// <summary>
			/// Only the space character is skipped.
			/// </summary>
			private void SkipSpaces()
			{
				if( Peek() == ' ' )
				{
					SkipSpaceRun();
				}
			}


			private void SkipSpaceRun()
			{
				SkipChar();

				SkipMoreSpaces();
			}


			private void SkipMoreSpaces()
			{
				if( Peek() != ' ' )
				{
					return;
				}

				SkipChar();

				SkipMoreSpaces();
			}


			private void SkipChar()
			{
				Next();
			}
		}


		/// <summary>
		/// An operand (text, kind, optional count) or an operator with its OperatorInfo. IsTrue and
		/// IsFalse come from the text so the evaluator can recognise its own pushed results.
		/// </summary>
		private class Term
		{
			private readonly UIkb owner;

			internal readonly string Text;

			internal readonly OperatorInfo Operator;

			internal readonly TermLogic Logic;


			/// <summary>
			/// Required occurrence count, or -1 for none; operators always have -1.
			/// </summary>
			internal readonly int Count;

			internal readonly TermKind Kind;

			internal readonly bool IsTrue;

			internal readonly bool IsFalse;
			
			/// <summary>
			/// Set by BuildRegex for Word terms only; the evaluators check for null before using
			/// it.
			/// </summary>
			internal Regex Pattern;


			internal bool IsOperator()
			{
				return Operator != null;
			}

			internal bool HasCount()
			{
				return Count != -1;
			}


			/// <summary>
			/// Computed on the first HasValidBoundary call and reused after that.
			/// </summary>
			private bool? hasValidBoundary;

			internal bool HasValidBoundary()
			{
				if( !hasValidBoundary.HasValue )
				{
					// True when the text starts and ends with a word character, so that the
					// "\b" boundaries of Pattern can match around it.
					hasValidBoundary = Regex.IsMatch( Text, "^\\b.*\\b$", RegexOptions.Singleline );
				}

				return hasValidBoundary.GetValueOrDefault();
			}


			internal Term( UIkb owner, string text, int count, TermKind kind )
			{
				this.owner = owner ??
					throw new Exception( "Caller must pass search context parameter." );

				Text = text;

				Operator = null;
				Logic = TermLogic.None;

				Count = count;
			
				Kind = kind;

				IsTrue = "NONE".Equals( text, StringComparison.Ordinal );
				IsFalse = "ALL".Equals( text, StringComparison.Ordinal );
			}


			/// <summary>
			/// Logic is set from the text ignoring case; "(" keeps None, and the sentinel flags
			/// stay false.
			/// </summary>
			internal Term( UIkb owner, string text, OperatorInfo op )
			{
				this.owner = owner ??
					throw new Exception( "Caller must pass search context parameter." );

				Text = text;

				Operator = op;
				Count = -1;

				Logic = TermLogic.None;

				if( qMW.QM4.EqualsOrdinalIgnoreCase( text, new string[] { "AND" } ) )
				{
					Logic = TermLogic.And;

					return;
				}
				if( qMW.QM4.EqualsOrdinalIgnoreCase( text, new string[] { "OR" } ) )
				{
					Logic = TermLogic.Or;

					return;
				}
				if( qMW.QM4.EqualsOrdinalIgnoreCase( text, new string[] { "NOT" } ) )
				{
					Logic = TermLogic.Not;
				}
			}

			/// <summary>
			/// IgnoreCase is added unless the query is case-sensitive, matching the comparison used
			/// for Contains and Exact terms.
			/// </summary>
			internal void BuildRegex( bool caseSensitive )
			{
				if( Kind != TermKind.Word )
				{
					return;
				}

				RegexOptions o = RegexOptions.Compiled;

				if( !caseSensitive )
				{
					o |= RegexOptions.IgnoreCase;
				}

				Pattern = new Regex( "\\b(" + Regex.Escape( Text ) + ")\\b", o );
			}


			public override string ToString()
			{
				switch( Logic )
				{
				case TermLogic.And:

					return "AND";

				case TermLogic.Not:

					return "NOT";

				case TermLogic.Or:

					return "OR";
				}

				if( HasCount() )
				{
					if( Count == 1 )
					{
						return "@" + Text + ":" + owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_Time );
					}
					
					return "@" + Text + ":" + owner.localization.bIs1().OIdD( ijx.Vj8.Key.BFTextQuery_Times, o5T.t5X.e52( Count, null ) );
				}

				if( Text.Contains( "\"" ) )
				{
					return "\"" + Text + "\"";
				}

				return Text;
			}


			internal enum TermKind
			{
				Contains,

				Word,

				Exact
			}
		}
	}
}
