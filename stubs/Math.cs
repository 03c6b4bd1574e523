// Stand-in of the host program's plug-in API: only the
// members the plug-in calls, written for this project. No math is computed.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SMath.Math
{
	/// <summary>What an evaluation hands each region: here only the worksheet's file name.</summary>
	public class Store
	{
		public string FileName { get; private set; }

		public Store(string fileName)
		{
			FileName = fileName ?? string.Empty;
		}
	}
}

namespace SMath.Math.TypeHandling
{
	public enum TermType
	{
		Operator,
		Variable,
		Function,
		String,
		Number,
		Unit
	}

	/// <summary>One piece of a math region's input, its kind told from its text.</summary>
	public class Term
	{
		static readonly Regex Pieces = new Regex("\"[^\"]*\"?|'[\\p{L}_][\\p{L}\\p{N}_]*|\\d+(\\.\\d+)?|[\\p{L}_][\\p{L}\\p{N}_.]*|\\s+|.");

		public string Text { get; set; }
		public TermType Type { get; private set; }

		public Term(string text, TermType type)
		{
			Text = text;
			Type = type;
		}

		/// <summary>
		/// "text" is a string, 'm a unit, 12.5 a number, a name before "(" a function, any other
		/// name a variable; everything else is an operator.
		/// </summary>
		public static List<Term> Parse(string input)
		{
			List<Term> terms = new List<Term>();
			MatchCollection matches = Pieces.Matches(input ?? string.Empty);
			for (int i = 0; i < matches.Count; i++)
			{
				string text = matches[i].Value;
				TermType type = TermType.Operator;
				if (text[0] == '"')
					type = TermType.String;
				else if (text[0] == '\'' && text.Length > 1)
					type = TermType.Unit;
				else if (char.IsDigit(text[0]))
					type = TermType.Number;
				else if (char.IsLetter(text[0]) || text[0] == '_')
					type = (i + 1 < matches.Count && matches[i + 1].Value == "(") ? TermType.Function : TermType.Variable;
				terms.Add(new Term(text, type));
			}
			return terms;
		}
	}
}
