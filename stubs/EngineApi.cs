// Stand-in for the API of the rules engine that loads these custom functions: only the members
// that the functions in src/ use, written from those callers.
using SystemRegex = System.Text.RegularExpressions.Regex;

namespace Oracle.Determinations.Engine
{
    /// <summary>
    /// The entity a rule is evaluated for; none of the custom functions reads it.
    /// </summary>
    public class EntityInstance
    {
    }

    /// <summary>
    /// The one value the engine hands on for an uncertain attribute.
    /// </summary>
    public sealed class Uncertain
    {
        public static readonly Uncertain INSTANCE = new Uncertain();

        private Uncertain()
        {
        }
    }

    /// <summary>
    /// Base of a function that the engine loads by class name and calls from a rule.
    /// </summary>
    public abstract class CustomFunction
    {
        /// <summary>
        /// True lets the engine give an unknown or uncertain result without calling Evaluate.
        /// </summary>
        public virtual bool RequireKnownParameters()
        {
            return true;
        }

        public abstract object Evaluate(EntityInstance instance, object[] parameters);
    }
}

namespace Oracle.Determinations.Masquerade.Lang
{
    /// <summary>
    /// The engine's boolean value: one shared instance for each of true and false.
    /// </summary>
    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);

        private readonly bool value;

        private Boolean(bool value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value ? "true" : "false";
        }
    }
}

namespace Oracle.Determinations.Util.Regex
{
    public class Pattern
    {
        private readonly SystemRegex regex;

        private Pattern(string pattern)
        {
            // Anchored around the whole pattern so that a match must cover the whole text.
            regex = new SystemRegex(@"\A(?:" + pattern + @")\z");
        }

        public static Pattern Compile(string pattern)
        {
            return new Pattern(pattern);
        }

        public Matcher Matcher(string input)
        {
            return new Matcher(regex, input);
        }
    }

    public class Matcher
    {
        private readonly SystemRegex regex;
        private readonly string input;

        internal Matcher(SystemRegex regex, string input)
        {
            this.regex = regex;
            this.input = input;
        }

        /// <summary>
        /// True when the whole text matches the pattern, not just a part of it.
        /// </summary>
        public bool Matches()
        {
            return regex.IsMatch(input);
        }
    }
}
