/*
 * Adds the agent scan's fields to AssetCustom: a State that starts as Active, and Lastchanged,
 * which reads and writes LastChanged.
 */
using System;
using PrineMex.Domain.Enums;

namespace PrineMex.Domain
{
    public partial class AssetCustom
    {
        public AssetCustomState State { get; set; } = AssetCustomState.Active;
        /// <summary>The column's name (tblAssetCustom.Lastchanged) for LastChanged.</summary>
        public DateTime Lastchanged { get => LastChanged; set => LastChanged = value; }
    }
}
