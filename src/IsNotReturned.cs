/*
 * Negates IsReturned by running a new instance of it on the same entity and parameters. The result
 * is FALSE only when IsReturned gives TRUE.
 */
using Oracle.Determinations.Engine;
using Oracle.Determinations.Masquerade.Lang;
using System;
namespace OPA_CustomFunctions
{
    public class IsNotReturned : CustomFunction
    {
        public override bool RequireKnownParameters()
        {
            return false;
        }

        public override object Evaluate(EntityInstance instance, object[] parameters)
        {
            IsReturned isReturned = new IsReturned();
            Oracle.Determinations.Masquerade.Lang.Boolean isReturnedValue = isReturned.Evaluate(instance, parameters) as Oracle.Determinations.Masquerade.Lang.Boolean;
            // Any result other than TRUE maps to TRUE. A wrong parameter count, a null input or an
            // Uncertain input all give TRUE here.
            return isReturnedValue == Oracle.Determinations.Masquerade.Lang.Boolean.TRUE ? Oracle.Determinations.Masquerade.Lang.Boolean.FALSE : Oracle.Determinations.Masquerade.Lang.Boolean.TRUE;
        }


    }
}
