namespace LS.Models.Assets
{
    /// <summary>A row of an asset page's summary table (<see cref="LS.WS.AssetPageActions.MakeSummaryRow"/>).</summary>
    public class AssetSummaryRow
    {
        /// <summary>The row's id.</summary>
        public string Id;
        public string Title;
        public string Data;
        /// <summary>Values shown one under the other, each with the icon.</summary>
        public string[] RowData;
        /// <summary>The link the data opens; the caller encodes its values.</summary>
        public string Url;
        /// <summary>The link opens in a new window.</summary>
        public bool BlankLink;
        /// <summary>The icon under images/.</summary>
        public string Icon;
        /// <summary>The row's classes and rel, besides assetsummaryrow.</summary>
        public string Class;
        public string Rel;
        /// <summary>Data is HTML already.</summary>
        public bool DoNotEncodeData;
        /// <summary>The text of the info balloon after the data.</summary>
        public string Info;
        /// <summary>The text of the warning balloon after the data.</summary>
        public string Warning;
        /// <summary>The data in columns (the scan time tab): a row with them always shows, the first in a div.</summary>
        public string[] ColumnData;
        /// <summary>The row is striped (class ne).</summary>
        public bool BackgroundColor;
        /// <summary>Labelled values after the columns; empty ones are left out.</summary>
        public System.Collections.Generic.Dictionary<string, string> Extras;
    }
}
