/*
 * Shows the relations of one asset for editing. Page_Load checks the EditAssets permission, then
 * reads the AssetID request value and loads that asset's parent, child and user relations through
 * an AssetRelationController. It also loads the asset-to-asset relation types. The results are
 * kept in public fields on the page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Caching;
using System.Collections.Generic;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RalvorixSecurity.Authentications;
using LS;
using LS.DAL;
using LS.Controllers;
using LS.Models.Assets;
using LS.Enums;

public partial class Asset_Relations_EditRelations : LS.NoViewStatePage, IRequiresSessionState
{
        /// <summary>
        /// These three lists start empty, so they stay empty when no valid AssetID is given.
        /// </summary>
        public List<AssetRelation> AssetRelationsChildren = new List<AssetRelation>();
        public List<AssetRelation> AssetRelationsParents = new List<AssetRelation>();
        public List<AssetUserRelation> UserRelations = new List<AssetUserRelation>();
        public List<AssetRelationType> AssetRelationTypes;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The permission check runs before the controller is built or any data is loaded.
            LS.User.Current().CheckRoleRedirect(Permission.EditAssets);
            AssetRelationController relations = new AssetRelationController(new AssetRelationRepository());
            int assetID = 0;
            // If AssetID is missing or not an integer, no relation lookups happen.
            if (int.TryParse(Request["AssetID"], out assetID))
            {
                AssetRelationsParents = relations.GetParentRelations(assetID);
                AssetRelationsChildren = relations.GetChildRelations(assetID);
                UserRelations = relations.GetAssetUserRelations(assetID, unchecked((RelationType)(-1)), true, "");
            }

            // Relation types load even when no asset was parsed, so this field is set on every
            // load.
            AssetRelationTypes = relations.GetAssetRelationTypes(RelationType.AssetAssetAdd);
        }
}
