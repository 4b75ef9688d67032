/*
 * Gates this asset section page behind the ScanAssets permission on each load and exposes its
 * master page as ASP.asset_master.
 */
using System;

using LS;


namespace AssetSections
{
	public partial class Assets_AssetSections_AwsEc2Instance : NoViewStatePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ScanAssets);
		}

		public new ASP.asset_master Master
		{
			get
			{
				return (ASP.asset_master)base.Master;
			}
		}
	}
}
