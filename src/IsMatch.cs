/*
 * Checks whether a value matches a pattern and returns an engine Boolean. It expects exactly two
 * parameters, the source value and the pattern. A wrong parameter count, a null source or pattern,
 * or an Uncertain source gives FALSE. Otherwise the source's string form is tested with the
 * pattern library's Matches call.
 */
using Oracle.Determinations.Engine;
using Oracle.Determinations.Masquerade.Lang;
using Oracle.Determinations.Util.Regex;
using System;
namespace OPA_CustomFunctions
{
    public class IsMatch : CustomFunction
    {
        public override bool RequireKnownParameters()
        {
            return false;
        }

        public override object Evaluate(EntityInstance instance, object[] parameters)
        {
            var functionReturn = Oracle.Determinations.Masquerade.Lang.Boolean.TRUE;
            object source;
            string pattern;
            if (parameters == null || parameters.Length != 2)
            {
                return Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
            }
            source = parameters[0];
            // The pattern comes from calling ToString on the second parameter, so a null second
            // parameter leaves the pattern null and the result is FALSE.
            pattern = parameters[1]?.ToString();
            if (source == null || pattern == null || (source == Uncertain.INSTANCE))
            {
                functionReturn = Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
            }
            else
            {
                Pattern p = Pattern.Compile(pattern);
                // The source is tested as its ToString text, so the number 42 is matched as "42".
                Matcher m = p.Matcher(source.ToString());
                functionReturn = m.Matches() ? Oracle.Determinations.Masquerade.Lang.Boolean.TRUE : Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
            }
            return functionReturn;
        }


    }
}
