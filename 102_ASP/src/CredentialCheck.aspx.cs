using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class CredentialCheck : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();
        string thisuser = Request["Username"];
        string thispass = Request["Password"];
        string type = Request["type"];

        // A missing type becomes "default", which, like every value other than "firstrun", takes
        // the validation branch.
        if (type == null)
        {
            type = "default";
        }

        string thisdom = "";
        string output = "";    

        string test = HttpContext.Current.Request.UserHostAddress;

        if (type == "firstrun")
        {
            string rtn;
            LS.WS.Exclude.JsReturnObject result;
            string[] str = thisuser.Split(char.Parse("\\").ToString().ToCharArray());
            if (str.Length > 1)
            {
                result = LS.CheckNTUser.Check(str[1], thispass, str[0], Request["thisdom"]);
                rtn = (str[0] + "\\" + str[1]);
                output = str[1];
            }
            else
            {
                string[] domuser = thisuser.Split(char.Parse("@").ToString().ToCharArray());
                
                if(domuser.Length<2)
                {
                    // Checks from a standalone domain
                    thisdom = ".";
                    result = LS.CheckNTUser.Check(str[0], thispass, thisdom, Request["thisdom"]);
                    int i = int.Parse(result.Emsg);
                    rtn = (@".\" + str[0]);
                    output = str[0];

                    // Emsg must hold numeric text here, and a code above 2 triggers a second check
                    // against the machine's domain, or its host name when it has none; for example
                    // DomainName "corp.example.local" yields "corp", so rtn becomes "corp\alice".
                    if (int.Parse(result.Emsg) > 2)
                    {
                        // Still not found...check with computername plus domain
                        System.Net.NetworkInformation.IPGlobalProperties computerProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();

                        if (computerProperties.DomainName == "")
                        {
                            thisdom = System.Net.Dns.GetHostName();
                        }
                        else
                        {
                            // .workgroup - strip away the suffix
                            thisdom = computerProperties.DomainName.Split('.')[0];
                        }

                        result = LS.CheckNTUser.Check(str[0], thispass, thisdom, Request["thisdom"]);
                        i = int.Parse(result.Emsg);
                        rtn = (thisdom + @"\" + str[0]);
                        output = str[0];
                    }
                }
                else
                {
                    // Checks from domaincontroller, setting emsg to 2 and cred to domain\uid
                    result = new LS.WS.Exclude.JsReturnObject();
                    result.Emsg = "2";
                    result.AddedRows.Add(new string[] { "" });
                    rtn = str[0];
                    
                }
                
            }
            
            // Emsg is set to "2" whatever the checks returned, and three rows follow any row
            // already added: a fixed message, the domain and user pair, and the combined name.
            result.Emsg = "2";
            result.AddedRows.Add(new string[] { "1337 : No need to check credentials in first run..." });
            result.AddedRows.Add(new string[] { thisdom, output });
            result.AddedRows.Add(new string[] { rtn });
            
            Response.Write(LS.JSONHelper.ToJSON(result));
        }       
        else
        {
            //Check the ad
            string error = "";
            LS.Enums.CredentialStatus loginresult = LS.UserValidator.ValidateCredentials(thisuser, thispass, out error);

            
            LS.Enums.CredentialStatus check = loginresult;
            
            Response.Write(LS.JSONHelper.ToJSON(check));
        }
        

    }
}
