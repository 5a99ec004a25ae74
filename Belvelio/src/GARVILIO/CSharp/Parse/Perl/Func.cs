/*
 * Models a named function together with an integer kind code, which is either set to FUNC directly
 * or derived by classifying a prototype string through processProto. Equality, the == and !=
 * operators and GetHashCode all compare or combine the same two fields, name and kind, so two
 * separately built instances with matching values count as equal. pprint turns a kind code into
 * its label, and ToString uses it to render "name: LABEL".
 */
using System;

namespace GARVILIO.CSharp.Parse.Perl
{
    public class Func : IEquatable<Func>
    {
        /// <summary>
        /// Kind codes shared by the class; UNKNOWN is the only one that is zero, and every other
        /// code is positive, which processPrototype relies on.
        /// </summary>
        public const int UNKNOWN = 0;
        public const int FUNC0 = 125;
        public const int PMFUNC = 174;
        public const int LSTOP = 131;
        public const int LSTOPSUB = 135;
        public const int FUNC = 132;
        public const int METHOD = 133;
        public const int FUNCMETH = 134;
        public const int ANONSUB = 163;
        public const int UNIOP = 169;
        public const int UNIOPSUB = 172;
        public const int FUNC1 = 124;
        public const int FUNC0SUB = 173;
        public const int LOOPEX = 170;
        public const int NOAMP = 167;
        private string name;
        private int    kind;

        /// <summary>
        /// Without a prototype the kind defaults to FUNC rather than going through processProto.
        /// </summary>
        public Func(string name)
        {
            this.name = name;
            kind = FUNC;
        }

        public Func(string name, string prototype)
        {
            this.name = name;
            kind = processProto(prototype);
        }

        /// <summary>
        /// Built from the same fields that equality compares, so equal instances hash alike; a null
        /// name contributes 0, leaving just the kind code.
        /// </summary>
        public override int GetHashCode()
        {
            return (name == null ? 0 : name.GetHashCode()) ^ kind;
        }

        /// <summary>
        /// The casts to object avoid calling this operator recursively when checking for null.
        /// </summary>
        public static bool operator ==(Func a, Func b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object) a == null || (object) b == null) return false;
            return a.name == b.name && a.kind == b.kind;
        }

        public static bool operator !=(Func a, Func b)
        {
            return !(a == b);
        }

        public override bool Equals(object f)
        {
            if (ReferenceEquals(this, f)) return true;
            if (f == null) return false;
            return name == ((Func) f).name && kind == ((Func) f).kind;
        }

        public bool Equals(Func f)
        {
            if (ReferenceEquals(this, f)) return true;
            if ((object) f == null) return false;
            return name == f.name && kind == f.kind;
        }

        /// <summary>
        /// Any code outside the listed constants yields an empty string, and FUNCMETH prints as
        /// "FUNCMETHOD" rather than its constant name.
        /// </summary>
        public static string pprint(int type)
        {
            string st = "";
            switch (type)
            {
                case UNKNOWN:
                    st = "UNKNOWN";
                    break;
                case FUNC0:
                    st = "FUNC0";
                    break;
                case PMFUNC:
                    st = "PMFUNC";
                    break;
                case LSTOP:
                    st = "LSTOP";
                    break;
                case LSTOPSUB:
                    st = "LSTOPSUB";
                    break;
                case FUNC:
                    st = "FUNC";
                    break;
                case METHOD:
                    st = "METHOD";
                    break;
                case FUNCMETH:
                    st = "FUNCMETHOD";
                    break;
                case ANONSUB:
                    st = "ANONSUB";
                    break;
                case UNIOP:
                    st = "UNIOP";
                    break;
                case UNIOPSUB:
                    st = "UNIOPSUB";
                    break;
                case FUNC1:
                    st = "FUNC1";
                    break;
                case FUNC0SUB:
                    st = "FUNC0SUB";
                    break;
                case LOOPEX:
                    st = "LOOPEX";
                    break;
                case NOAMP:
                    st = "NOAMP";
                    break;
            }
            return st;
        }

        /// <summary>
        /// Kind and Name are both settable and feed GetHashCode, so an instance must not be changed
        /// while it serves as a key in a hashed collection.
        /// </summary>
        public int Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override string ToString()
        {
            return name + ": " + pprint(kind);
        }

        /// <summary>
        /// For example, null gives LSTOP, "" gives FUNC0SUB, "$" gives UNIOPSUB, and "$$" falls
        /// through to LSTOP.
        /// </summary>
        public static int processProto(string proto)
        {
            int kind = LSTOP;
            if (proto != null)
            {
                if (proto.Equals(""))
                {
                    kind = FUNC0SUB;
                }
                else if (proto.Equals("$") || proto.Equals("+") || proto.Equals("*") || proto.Equals("_"))
                {
                    kind = UNIOPSUB;
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(proto, @"^\\[%@$&*]$")||
                         System.Text.RegularExpressions.Regex.IsMatch(proto, @"^\\\[[%@$&*]\]$"))
                {
                    kind = UNIOPSUB;
                }
                else
                {
                    kind = LSTOP;
                }
            }
            return kind;
        }

        /// <summary>
        /// processProto only returns positive codes, so every call replaces the current kind and
        /// the method then returns true.
        /// </summary>
        public bool processPrototype(string proto)
        {
            int pkind = processProto(proto);
            if (pkind > 0)
                kind = pkind;
            return (kind > 0);
        }

        /// <summary>
        /// Returns true for every instance, whatever its name or kind.
        /// </summary>
        public bool isUnary()
        {
            return true;
        }
    }
}
