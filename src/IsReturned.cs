/*
 * Tells whether a single parameter holds a usable value. A wrong parameter count, null, Uncertain,
 * or text that is empty or all whitespace gives FALSE; anything else gives TRUE.
 */
using Oracle.Determinations.Engine;
using System;
namespace OPA_CustomFunctions
{
    public class IsReturned : CustomFunction
    {
        public override bool RequireKnownParameters()
        {
            return false;
        }

        public override object Evaluate(EntityInstance instance, object[] parameters)
        {
            var functionReturn = Oracle.Determinations.Masquerade.Lang.Boolean.TRUE;
            if (parameters == null || parameters.Length != 1)
            {
                return Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
            }
            var source = parameters[0];
            if (source == null || (source == Uncertain.INSTANCE))
            {
                functionReturn = Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
            }
            else
            {
                // Any value, including a number, is judged by its ToString text. Input such as "
                // " trims to length zero and so counts as not returned.
                if (source.ToString().Trim().Length == 0)
                {
                    functionReturn = Oracle.Determinations.Masquerade.Lang.Boolean.FALSE;
                }
            }
            return functionReturn;
        }


    }
}
