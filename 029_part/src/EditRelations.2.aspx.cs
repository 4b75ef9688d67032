/*
 * ASP.NET page that holds public lists of child and parent asset relations, relation types and
 * user relations.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS.Models.Assets;

public partial class Asset_Relations_EditRelations : Page
{
    /// <summary>
    /// Each list is null until something assigns it.
    /// </summary>
    public IList<AssetRelation> AssetRelationsChildren;
    public IList<AssetRelation> AssetRelationsParents;
    public IList<AssetRelationType> AssetRelationTypes;
    public IList<AssetUserRelation> UserRelations;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
