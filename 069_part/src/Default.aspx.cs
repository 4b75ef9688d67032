/*
 * Checks the current user's config-access role, then loads every antivirus row, sorted by software
 * ascending, into a public table.
 */
using System;
using System.Data;
using System.Web;
using LS;
using Enums = LS.Enums;


public partial class Software_Antivirus_Default : NoViewStatePage
{
    public DataTable Antivirus;     
   
    protected void Page_Load(object sender, EventArgs e)
    {        
        LS.User.Current().CheckRoleRedirect(Enums.Permission.ConfigAccess);
        Antivirus = DB.ExecuteDataset("SELECT * FROM tsysantivirus order by software asc");
    }
  }
