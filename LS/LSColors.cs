namespace LS
{
    /// <summary>
    /// The colour palettes of the helpdesk's pickers (hex, no '#'): a colour of <see cref="MetroColors2"/> is shown with the
    /// one at the same place in <see cref="MetroColors1"/> (a ticket item's colour and its text colour); white comes last.
    /// </summary>
    public static class LSColors
    {
        public static string[] MetroColors1()
        {
            return new[] { "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF",
                "FFFFFF", "FFFFFF", "FFFFFF", "000000", "000000", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "FFFFFF", "000000" };
        }

        public static string[] MetroColors2()
        {
            return new[] { "A4C400", "60A917", "008A00", "00ABA9", "1BA1E2", "0050EF", "6A00FF", "AA00FF", "F472D0", "D80073",
                "A20025", "E51400", "FA6800", "F0A30A", "E3C800", "825A2C", "6D8764", "647687", "76608A", "87794E", "FFFFFF" };
        }
    }
}
