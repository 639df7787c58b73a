// Does the engine's part for one call: creates the custom function whose class name is the first
// argument, evaluates it on the values that follow and prints the result.
using Oracle.Determinations.Engine;
using System;
using System.Linq;

var type = typeof(OPA_CustomFunctions.Trim).Assembly.GetType("OPA_CustomFunctions." + args[0], true);
var function = (CustomFunction)Activator.CreateInstance(type);
Console.WriteLine(function.Evaluate(null, args.Skip(1).ToArray<object>()));
