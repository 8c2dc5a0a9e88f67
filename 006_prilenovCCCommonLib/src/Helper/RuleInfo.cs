/*
 * Evaluates a rule expression of bracketed rule numbers joined by [AND], [OR], [NOT] and
 * parentheses against a list of stopping rules. ParseOperation turns the operators into the
 * letters A, O and N. ParseTheBrackets evaluates the innermost parentheses first and splices each
 * result back in as T or F. ParseBracketFree evaluates what remains, with AND binding tighter than
 * OR. A rule counts as true when it is not in the stopping list, and any syntax error becomes an
 * exception that the public methods turn into false.
 */
using System;

namespace prileno.vCCCommonLib.Helper
{
	public class RuleInfo
	{
		private int m_ruleId;
		private string m_ruleName;
		
		public RuleInfo(int ruleId, string ruleName)
		{
			m_ruleId = ruleId;
			m_ruleName = ruleName;
	
		}

		public int RuleId
		{
			get{return m_ruleId;}
			set{m_ruleId = value;}
		}

		public string RuleName
		{
			get {return m_ruleName;}
			set{m_ruleName = value;}
		}

		/// <summary>
		/// Equality uses RuleId alone and ignores the name. This lets CheckInRule find a rule with
		/// List.Contains using a placeholder with an empty name.
		/// </summary>
		public override bool Equals(object ruleObject)
		{
			if(!(ruleObject is RuleInfo))
				return false;
			RuleInfo ruleInfo = (RuleInfo) ruleObject;
			return (ruleInfo.RuleId == m_ruleId);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

	}
	
	
	/*
	[NOT] = ! (ex: [NOT] [1]) Matches to (!rule1)

	[AND]= && (ex: [1] [AND] [2]) Matches to ([1] && [2])

	[OR] = ||	(ex: [1] [OR] [2]) Matches to ([1] || [2])

	[(]	= opening bracket (ex: [(] [1] [OR] [2] [)]) - matches to (rule1 || rule2)

	[)] = closing bracket (ex: [(] [1] [OR] [2] [)]) - matches to (rule1 || rule2)

	[NOT][(][1][OR][2][)] = negation of [1][OR][2] (or of (rule1 or rule2))

	*/

	public class RulesConnectorHelper
	{
		protected string m_operation;
		private System.Collections.Generic.List<RuleInfo> m_stoppingRules;

		public RulesConnectorHelper(string operation)
		{
			m_operation = operation;
		}

		public string Operation
		{
			get{return m_operation;}
		}

		/// <summary>
		/// Only checks that parsing raises no exception. It uses whatever stopping list is stored,
		/// which is none until CheckOperation has run.
		/// </summary>
		public bool ValidateOperation()
		{
			string modVal = string.Empty;
			
			try
			{
				modVal = ParseOperation();
			}
			catch(Exception)
			{
				return false;
			}

			if(modVal == string.Empty)
				return false;

			return true;
		}
	
		/// <summary>
		/// Stores the list for the rule lookups, then returns true only when the whole expression
		/// evaluates to T.
		/// </summary>
		public bool CheckOperation(System.Collections.Generic.List<RuleInfo> stoppingRules)
		{
			m_stoppingRules = stoppingRules;
			
			string modVal = string.Empty;
			
			try
			{
				modVal = ParseOperation();
			}
			catch(Exception)
			{
				return false;
			}

			if(modVal == string.Empty)
				return false;
			if(modVal == "T")
				return true;
			if(modVal == "F")
				return false;
			return false;
		}

		private string ParseOperation()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(m_operation.Trim().ToUpper());
			sb = sb.Replace("[OR]", "O");
			sb = sb.Replace("[AND]", "A");
			sb = sb.Replace("[NOT]", "N");
			string str = ParseTheBrackets(sb.ToString());

			return ParseBracketFree(str);
		}

		/// <summary>
		/// Repeatedly takes the first closing parenthesis and the last opening one before it, which
		/// is the innermost pair, and replaces the pair with its T or F result. For "([1] O [2]) A
		/// [3]" with rule 1 stopping, the group becomes "T", leaving "TA [3]".
		/// </summary>
		private string ParseTheBrackets(string operation)
		{
			int indexOfClose = operation.IndexOf(")");
			while(indexOfClose > -1)
			{
				int indexOfOpen = operation.IndexOf("(");
				int lastOpen = -1;
				while((indexOfOpen < indexOfClose) && (indexOfOpen > -1))
				{
					lastOpen = indexOfOpen;
					indexOfOpen = operation.IndexOf("(", indexOfOpen+1);
				}
				if(lastOpen == -1)
					throw new ApplicationException("Invalid Thing");
				string beforeBracket = String.Empty;
				string afterBracket = String.Empty;

				if(lastOpen > 0)
					beforeBracket = operation.Substring(0, lastOpen).Trim();
				if(indexOfClose < operation.Length)
					afterBracket = operation.Substring(indexOfClose + 1).Trim();

				operation = beforeBracket + ParseBracketFree(operation.Substring(lastOpen+1, indexOfClose - lastOpen - 1).Trim()) + afterBracket;
				
				indexOfClose = operation.IndexOf(")");
			}
			
			// An opening parenthesis left over after every closing one has been consumed is
			// unbalanced.
			if(operation.IndexOf("(") > -1)
				throw new ApplicationException("Invalid Thing");
			return operation;
		}

		/// <summary>
		/// Splits on O and rejects any empty operand. The result is T as soon as one AND group
		/// evaluates to T.
		/// </summary>
		private string ParseBracketFree(string withoutBracket)
		{
			string[] orStrings = withoutBracket.Split('O');//[OR]
			foreach(string str in orStrings)
			{
				if(str.Trim().Length == 0)
					throw new ApplicationException("Invalid Thing");
			}
			foreach(string str in orStrings)
			{
				string orVal = CheckInOr(str.Trim());
				if(orVal == "T")
					return "T";
			}

			return "F";
		}

		/// <summary>
		/// Returns F at the first false operand, so the operands after it are not evaluated.
		/// </summary>
		private string CheckInOr(string orString)
		{
			string[] andStrings = orString.Split('A');//[AND]
			foreach(string str in andStrings)
			{
				if(str.Trim().Length == 0)
					throw new ApplicationException("Invalid Thing");
			}
			foreach(string str in andStrings)
			{
				string andVal = CheckInAnd(str.Trim());
				if(andVal == "F")
					return "F";
			}

			return "T";
		}

		/// <summary>
		/// Each leading N flips the result, so "N N [1]" evaluates the same as "[1]".
		/// </summary>
		private string CheckInAnd(string andString)
		{
			string val = "F";
			if(andString.StartsWith("N"))
			{
				val = CheckInAnd(andString.Substring(1).Trim());
				if(val == "T")
					return "F";
				else
					return "T";
			}

			val = CheckInRule(andString);
			return val;
		}

		/// <summary>
		/// Accepts a spliced T or F from a bracket group, or a bracketed integer such as [12]. A
		/// rule is false when the stopping list is null or contains its id.
		/// </summary>
		private string CheckInRule(string ruleString)
		{
			if((ruleString == "F") || (ruleString == "T"))
				return ruleString;

			int len = ruleString.Length;
			int ruleId = 0;
			// A length of two or less also rejects "[]".
			if(len <= 2)
				throw new ApplicationException("Invalid Thing");
			if(!ruleString.StartsWith("["))
				throw new ApplicationException("Invalid Thing");
			if(!ruleString.EndsWith("]"))
				throw new ApplicationException("Invalid Thing");

			try
			{
				ruleId = Convert.ToInt32(ruleString.Substring(1, len - 2));
			}
			catch(Exception)
			{
				throw new ApplicationException("Invalid Thing");
			}

			if(m_stoppingRules == null)
				return "F";

			if(m_stoppingRules.Contains(new RuleInfo(ruleId, "")))
				return "F";

			return "T";
		}
	}
	

}
