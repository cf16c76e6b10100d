using System.Text.RegularExpressions;

namespace JallaVo.Logic {
	/// <summary>
	/// This is a delegate method that can be used as an evaluator for the RegEx.Replace method
	/// </summary>
	public delegate string ParseEvaluator(TextParams param, Match m, string formatOfParam);
}
