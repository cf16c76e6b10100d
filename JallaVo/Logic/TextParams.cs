/*
 * Finds placeholders such as <Date(format)>, <PageNR> and <FileName> in text by regular expression
 * and replaces them. Each subclass supplies a display Name, a Parameter keyword and a ParseParam
 * substitution. GetAllParams collects the registered instances by reflection, and ParseAllParams
 * runs each one's pattern over the string in turn. Extra values such as the page number or file
 * URI arrive in a Hashtable keyed by ExtraParamInfos, and a ParseEvaluator can take over
 * substitution. ParseString stores the replacer and table in instance fields that ParseMatch reads
 * during Regex.Replace, so they stay on the shared static instance until its next call.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;
using System.Reflection;
using System.IO;

namespace JallaVo.Logic
{
    [Serializable]
    public class TextParams
    {
        /// <summary>
        /// The non-null format only makes the pattern require parentheses. The format actually
        /// applied is taken from each match.
        /// </summary>
        public static TextParams Date = new DateTextParams("D");
        /// <summary>
        /// A null format gives a pattern in which parentheses are optional.
        /// </summary>
        public static TextParams PageNumber = new PageNumberTextParam(null);
        public static TextParams FileName = new FileNameParams(null);
    
        /// <summary>
        /// GetAllParams uses this public parameterless constructor through reflection.
        /// </summary>
        public TextParams() : this(null) { }

        #region Fields (2) 

        private string m_Format = string.Empty;
        private Hashtable m_ExtraPInfos;
        /// <summary>
        /// Set by each ParseString call and read by ParseMatch.
        /// </summary>
        private ParseEvaluator m_RarseReplacer;

        #endregion Fields 

        #region Constructors (1) 

        protected TextParams(string format)
        {
            m_Format = format;
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// GetFields returns public static and instance fields, and here that means the three
        /// static parameters. Reflection does not guarantee the order. Every public field is cast
        /// to TextParams.
        /// </summary>
        public static List<TextParams> GetAllParams()
        {
            Type paramType = typeof(TextParams);
            List<TextParams> retList = new List<TextParams>();
            FieldInfo[] fieldInfos = paramType.GetFields();

            object obj = paramType.GetConstructor(new Type[] { }).Invoke(new object[] { });

            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                retList.Add((TextParams)fieldInfo.GetValue(obj));
            }

            return retList;
        }

        public static string RemoveAllParams(string stringWithParam)
        {
            string ret = stringWithParam;
            List<TextParams> lstParams = GetAllParams();

            foreach (TextParams param in lstParams)
            {
                ret = param.RemoveParam(ret);
            }
            return ret;
        }

        public static string ParseAllParams(string str2Parse, Hashtable xtraParamInfos, ParseEvaluator parseEvaluator)
        {
            string ret = str2Parse;
            List<TextParams> lstParams = GetAllParams();

            foreach (TextParams param in lstParams)
            {
                ret = param.ParseString(ret, xtraParamInfos, parseEvaluator);
            }
            return ret;
        }

        /// <summary>
        /// Returns the first parameter whose pattern matches, or null when none do. Setting i to
        /// Count ends the loop.
        /// </summary>
        public static TextParams GetParam(string paramStr)
        {
            string formatOfParam = string.Empty;
            string parameter = string.Empty;

            TextParams ret = null;

            List<TextParams> lstParams = GetAllParams();
            for (int i = 0; i < lstParams.Count; i++)
            {
                TextParams param = lstParams[i];
                if (param.IsMatch(paramStr, out formatOfParam, out parameter))
                {
                    ret = param;
                    i = lstParams.Count;
                }
            }
            return ret;
        }

        public static string GetUserFriendlyParamsText(string strParams)
        {
            // CollapsParam returns each match as it is, so every placeholder stays in the text.
            ParseEvaluator parseReplacer = new ParseEvaluator(CollapsParam);
            return ParseAllParams(strParams, new Hashtable(), parseReplacer);
        }

        private static string CollapsParam(TextParams param, Match m, string formatOfParam)
        {
            return m.Value;
        }

        public virtual string Name
        {
            get { return null; }
        }

        public virtual string Parameter
        {
            get
            {
                return null;
            }
        }

        private string Format
        {
            get { return m_Format; }
            set { m_Format = value; }
        }

        #endregion Properties 

        #region Methods (17) 

        // Public Methods (4) 

        private MatchEvaluator DefaultParseReplacer
        {
            get
            {
                return new MatchEvaluator(ParseMatch);  
            }
        }

        /// <summary>
        /// For example, Parameter "Date" gives "&lt;Date(d)&gt;" for format "d" and "&lt;Date&gt;"
        /// for null.
        /// </summary>
        public string GetParsableParameter(string format)
        {
            if (format == null)
            {
                return string.Format("<{0}>", Parameter);
            }
            else
            {
                return string.Format("<{0}({1})>", Parameter, format);
            }
        }

        /// <summary>
        /// Creates a search pattern to find matches in a string
        /// </summary>
        protected string CreatePattern()
        {
            // For Date this gives <\s*Date\(.*?\).*?>, which matches "<Date(yyyy)>" but not
            // "<Date>". The lazy .*? stops at the first '>'.
            if (Format == null)
            {
                return string.Format(@"<\s*{0}.*?>", Parameter);
            }
            else
            {
                return string.Format(@"<\s*{0}\(.*?\).*?>", Parameter);
            }
        }

        public string ParseString(string string2Parse, Hashtable extraPInfos)
        {
            return ParseString(string2Parse, extraPInfos, null);
        }

        public string ParseString(string string2Parse, Hashtable extraPInfos, ParseEvaluator parseReplacer)
        {
            Regex rx = new Regex(CreatePattern(), RegexOptions.Multiline | RegexOptions.IgnoreCase);
            m_RarseReplacer = parseReplacer;
            m_ExtraPInfos = extraPInfos;

            // Null input becomes an empty string rather than throwing.
            string2Parse = string2Parse ?? string.Empty;
            return rx.Replace(string2Parse, DefaultParseReplacer);
        }

        public string RemoveParam(string stringWithParam)
        {
            Regex rx = new Regex(CreatePattern(), RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return rx.Replace(stringWithParam, string.Empty);
        }

        // Private Methods (9) 

        private string ParseMatch(Match m)
        {
            // A custom replacer takes precedence. Otherwise the keyword must equal Parameter,
            // ignoring case and surrounding spaces. "<PageNRx>" matches the regex but keeps its
            // text, because "PageNRx" is not "PageNR".
            string _format;
            string _parameter;
            SplitMatch(out _format, out _parameter, m.Value);

            if (m_RarseReplacer != null)
            {
                return m_RarseReplacer(this, m, _format);
            }
            else if (Parameter.ToLower().Equals(_parameter.Trim().ToLower()))
            {
                return ParseParam(_format, m.Value, m_ExtraPInfos);
            }
            return m.Value;
        }

        public bool IsMatch(string paramStr, out string formatOfParam, out string parameter)
        {
            formatOfParam = string.Empty;
            parameter = string.Empty;

            Regex rx = new Regex(CreatePattern(), RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (rx.IsMatch(paramStr))
            {
                // Only called after the pattern matched, so the split fields describe that match.
                SplitMatch(out formatOfParam, out parameter, paramStr);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base class substitutes nothing; subclasses return the replacement text.
        /// </summary>
        protected virtual string ParseParam(string formatOfParam, string value2Parse, Hashtable extraPInfos)
        {
            return null;
        }

        /// <summary>
        /// For "&lt;Date(yyyy)&gt;", '(' is at index 5, which gives parameter "Date" and format
        /// "yyyy". For "&lt;PageNR&gt;" there is no '(', so the parameter is "PageNR" and the
        /// format is null. Input shorter than 2 characters leaves the parameter empty and the
        /// format null.
        /// </summary>
        public void SplitMatch(out string formatOfParam, out string parameter, string matchToSplit)
        {
            parameter = string.Empty;
            formatOfParam = null;

            if (matchToSplit == null || matchToSplit.Length < 2)
            {
                return;
            }

            int parStart = matchToSplit.IndexOf("(");
            if (parStart != -1)
            {
                if (parStart > 0)
                {
                    parameter = matchToSplit.Substring(1, parStart - 1);
                }
                int parEnd = matchToSplit.IndexOf(")", parStart);
                if (parEnd != -1)
                {
                    formatOfParam = matchToSplit.Substring(parStart + 1, parEnd - parStart - 1);
                }
            }
            else
            {
                parameter = matchToSplit.Substring(1, matchToSplit.Length - 2);
            }
        }


        protected object GetParamInfo(Hashtable extraPInfos, ExtraParamInfos pInfos)
        {
            // extraPInfos must not be null. A key that is absent yields null.
            if (extraPInfos.Contains(pInfos))
            {
                return extraPInfos[pInfos];
            }
            return null;
        }

        /// <summary>
        /// Equality and the hash code both depend only on Name, so instances with different formats
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is TextParams)
            {
                return ((TextParams)obj).Name.Equals(this.Name);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }


        public override string ToString()
        {
            return this.Name;
        }

        #endregion Methods 
    }

    [Serializable]
    public class PageNumberTextParam : TextParams
    {
        #region Properties (2) 

        public override string Name
        {
            get { return "Page number"; }
        }

        public override string Parameter
        {
            get
            {
                return "PageNR";
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public PageNumberTextParam(string format)
            : base(format)
        {
        }

        #endregion Constructors 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override string ParseParam(string formatOfParam, string value2Parse, Hashtable extraPInfos)
        {
            // Only a boxed int is used; any other value, or a missing one, gives an empty string.
            object retObj = GetParamInfo(extraPInfos, ExtraParamInfos.FileNr);
            if (retObj != null && retObj is int)
            {
                return ((int)retObj).ToString();
            }

            return string.Empty;
        }

        #endregion Methods 
    }

    [Serializable]
    public class DateTextParams : TextParams
    {

        #region Properties (2) 

        public override string Name
        {
            get
            {
                return "Date";
            }
        }

        public override string Parameter
        {
            get
            {
                return "Date";
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public DateTextParams(string format)
            : base(format)
        { 
        }

        #endregion Constructors 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override string ParseParam(string formatOfParam, string value2Parse, Hashtable extraPInfos)
        {
            // The format comes from the match, and an empty "()" falls back to DateTime's general
            // format.
            return DateTime.Now.ToString(formatOfParam);
        }

        #endregion Methods 
    }

    [Serializable]
    public class FileNameParams : TextParams
    {

        #region Properties (2) 

        public override string Name
        {
            get
            {
                return "FileName";
            }
        }

        public override string Parameter
        {
            get
            {
                return "FileName";
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public FileNameParams(string format)
            : base(format)
        { 
        }

        #endregion Constructors 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override string ParseParam(string formatOfParam, string value2Parse, Hashtable extraPInfos)
        {
            // For a URI or path ending in "report.pdf" this returns "report". An absent entry
            // gives an empty string.
            object o = GetParamInfo(extraPInfos, ExtraParamInfos.UriOfFile);
            if (o == null)
            {
                return string.Empty;
            }
            return Path.GetFileNameWithoutExtension(o.ToString());
        }

        #endregion Methods 
    }
}
