/*
 * Compile-check page whose Page_Load only calls LS.WS.CompileCheck.Load; the two properties give
 * typed access to the profile and application instance.
 */
using System;
using LS;
using LS.Entities;
using LS.Enums;
using LS.lib;
using LS.Web.lib;

// ReSharper disable once CheckNamespace
public partial class Compilecheck : NoViewStatePage
{
    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.WS.CompileCheck.Load();
    }
}
