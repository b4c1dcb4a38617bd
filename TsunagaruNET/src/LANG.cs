/*
 * Fixed set of language entries, each pairing a Name with a Value string, e.g. US has Name
 * "ENG_US" and Value "eng-US".
 */
namespace TsunagaruNET
{
    public struct LANG
    {
        public string Name { get; private set; }
        public string Value { get; private set; }

        /// <summary>
        /// Private, so only the static fields below carry data; default(LANG) has null Name and
        /// Value.
        /// </summary>
        private LANG( string name, string value )
            : this()
        {
            Name = name;
            Value = value;
        }

        public static LANG JPN = new LANG( "JPN", "jpn" );
        public static LANG US = new LANG( "ENG_US", "eng-US" );
        public static LANG ENG = new LANG( "ENG", "eng" );
        public static LANG FRA = new LANG( "FRA", "fra" );
        public static LANG CA = new LANG( "CA", "fra-CA" );
        public static LANG GER = new LANG( "GER", "ger" );
        public static LANG POR = new LANG( "POR", "por" );
        public static LANG DUT = new LANG( "DUT", "dut" );
        public static LANG CHI_SI = new LANG( "CHI_SI", "chi-SI" );
    }
}
