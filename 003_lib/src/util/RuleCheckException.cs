using System;

namespace lib.util
{
    /// <summary>
    /// A rule of a control failed at the named point (e.g. "onbegin").
    /// </summary>
    [Serializable]
    public class RuleCheckException : lib.exception.AppException
    {
        public string rulePoint;

        public RuleCheckException(string a_rule_point, string a_rule) : base(a_rule_point + ": " + a_rule)
        {
            rulePoint = a_rule_point;
        }
    }
}
