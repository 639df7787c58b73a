/*
 * Lower-cases the string form of a single parameter. A wrong parameter count, a null input or an
 * Uncertain input returns an empty string instead.
 */
using Oracle.Determinations.Engine;
using System;
namespace OPA_CustomFunctions
{
    public class ToLower : CustomFunction
    {
        public override bool RequireKnownParameters()
        {
            return false;
        }

        public override object Evaluate(EntityInstance instance, object[] parameters)
        {
            if (parameters == null || parameters.Length != 1)
            {
                return "";
            }
            var source = parameters[0];
            if (source == null || (source == Uncertain.INSTANCE))
            {
                return "";
            }
            else
            {
                // Invariant rules keep the result the same in every culture, so "TITLE" becomes
                // "title" even under Turkish settings.
                return source.ToString().ToLowerInvariant();
            }
        }
    }
}
