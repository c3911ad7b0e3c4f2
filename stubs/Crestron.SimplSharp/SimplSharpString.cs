// Stand-in for the Crestron SDK type Crestron.SimplSharp.SimplSharpString, which no registry serves here:
// a string that a Crestron program hands to and takes from SIMPL+, with only what MainProg uses.
namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        private readonly string m_value;

        public SimplSharpString(string value)
        {
            m_value = value;
        }

        public override string ToString()
        {
            return m_value;
        }

        public static implicit operator SimplSharpString(string value)
        {
            return new SimplSharpString(value);
        }
    }
}
