/*
 * Returns an object's public properties from the asset page, sorted by property name.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Security;
using LsExtensions;
using LS.Enums;

public partial class AssetExchange : LS.Web.UI.AssetPage
{
    #region methods

    public PropertyInfo[] getPublicProperties(Object o)
    {
        // A null o throws NullReferenceException here.
        Type t = o.GetType();
        return(t.GetProperties().OrderBy(x => x.Name).ToArray());
    }

    #endregion
}
