/*
 * Turns the comma-separated pages parameter into FirstRunPage entries, drops pages excluded by
 * request flags, and splits a fixed 540 width evenly among the remaining items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS;
using LS.Models;

public partial class Firstrun_FirstRunPages : NoViewStatePage
{
    public List<FirstRunPage> MenuItems = new List<FirstRunPage>();
    private const int MenuWidth = 540;

    public int MenuItemWidth;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request["pages"]))
        {
            // Each number must match an entry in AllPossibleFirstRunPages; a non-numeric value
            // makes int.Parse throw and an unmatched number makes First throw.
            MenuItems = Request["pages"].Split(new[] { ',' }).Select(x => (FirstRunPages.AllPossibleFirstRunPages.First(y => y.ItemNumber == int.Parse(x)))).ToList();
            if (Request["withconfig"] == "0")
                MenuItems.RemoveAll(x => x.ItemNumber == FirstRunPages.ConfigureScanning.ItemNumber);

            if (Request["showcloudlogin"] == "0")
            {
                MenuItems.RemoveAll(x => x.ItemNumber == FirstRunPages.CloudLogin.ItemNumber);
            }

            // Integer division: seven items give 540 / 7 = 77.
            MenuItemWidth = MenuWidth / MenuItems.Count;
        }
    }
}
