<%@ Page Language="C#" MasterPageFile="~/Ralvorix.master" AutoEventWireup="true" CodeFile="HelpdeskApi.aspx.cs" Inherits="configuration_Api_HelpdeskApi" Title="API documentation" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <table  style="width: 720px;">
        <tr>
            <td>          
                <%
                LS.Web.SimpleInfoMessage(__w, "This API tells third party applications how to retrieve and store information from the Ralvorix Helpdesk maintained by Ralvorix.");
                %>                    
            <b style="font-size: 14px;">HelpdeskKey (authentication)</b><br />
            A parameter to identify it to the Ralvorix Helpdesk and establish a connection. Unique, you are required to copy the key from this page in your API request. We support key names up to 64 characters long, inclusive of spaces.    
            <br />
            In this page you can <a href="#" id="addapikeylink">add</a>, <a href="#" id="editapikeylink">edit</a> or <a href="#" id="removeapikeylink">remove</a> a HelpdeskKey.    
            <div style="background: #FFFF99; margin-top: 10px; padding:4px;">
                <asp:GridView 
                    ID="dgapikeyd" 
                    runat="server" 
                    AutoGenerateColumns="False"
                    DataSourceID="SqlDataSource1" 
                    AllowPaging="True" 
                    EmptyDataText="No helpdeskkeys in system.<br /> Not having a key will deny you get any access" 
                    PageSize="20" 
                    Width="100%" 
                    DataKeyNames="keyid"
                    ShowHeader="False" 
                    BackColor="Transparent" 
                    PagerSettings-PageButtonCount="5" 
                    PagerSettings-Position="Top" 
                    HorizontalAlign="Center" 
                    EnableModelValidation="True">
                        <HeaderStyle CssClass="dgMainheader" />
                        <SelectedRowStyle BackColor="#FFEDBC" />
                        <AlternatingRowStyle BackColor="#FFFF99" />
                        <FooterStyle CssClass="GridViewFooter" />
                        <PagerStyle CssClass="GridViewFooter" />
                        <PagerSettings PageButtonCount="5" Position="Top"></PagerSettings>
                        <Columns>
                            <asp:CommandField ButtonType="Button">
                                <HeaderStyle Width="72px" />
                            </asp:CommandField>
                            <asp:BoundField DataField="description">   
                                <ItemStyle Width="275px" />
                            </asp:BoundField>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("key"))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="425px" />
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <a href="#" onclick="CopyToClipboard('<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("key")))) %>');" title="Copy to clipboard ">
                                        <img src="../../img/silk/clippaste_16.png">                        
                                    </a> 
                                </ItemTemplate>
                                <ItemStyle Width="30px" />
                            </asp:TemplateField>
                        </Columns>
                        <EmptyDataRowStyle CssClass="MessageLabel" />
                    </asp:GridView>
                </div>
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ LS:ConnectionString %>"
                    SelectCommand="SELECT [keyid], [key], [description] FROM [tsysApiKeys] ORDER BY [description]">
                </asp:SqlDataSource>
                <asp:SqlDataSource ID="SqlDataSourceDelteteKey" runat="server" ConnectionString="<%$ LS:ConnectionString %>"
                    SelectCommand="DELETE FROM [tsysApiKeys] where [keyid] = @keyid">
                    <DeleteParameters>
                        <asp:Parameter Name="keyid" Type="Decimal" />
                    </DeleteParameters>
                </asp:SqlDataSource>
                <br />
                <b style="font-size: 14px;">Helpdesk API requests</b><br />
                The API requests below define the actions that you want to perform on the Helpdesk. 
                <br />
                Clicking on the API action name will open a popup with further information about the action in question and what you can do with it.   
                <div style="background: #FFFF99; margin-top: 10px; padding:4px;">
                <asp:GridView ID="dgapiactions" 
                    runat="server" 
                    AutoGenerateColumns="False"
                    DataSourceID="SqlDataActions" 
                    AllowPaging="True" 
                    EmptyDataText="No api actions present within the system."
                    PageSize="20" 
                    Width="100%" 
                    DataKeyNames="id"                        
                    ShowHeader="false"
                    BackColor="Transparent"
                    PagerSettings-PageButtonCount="5" 
                    PagerSettings-Position="Top" 
                    HorizontalAlign="Center"
                    EnableModelValidation="True">
                        <HeaderStyle CssClass="dgMainheader" />
                        <SelectedRowStyle BackColor="#FFEDBC" />
                        <AlternatingRowStyle BackColor="#FFFF99" />
                        <FooterStyle CssClass="GridViewFooter" />
                        <PagerStyle CssClass="GridViewFooter" />
                        <PagerSettings PageButtonCount="5" Position="Top"></PagerSettings>
                        <Columns>
                        <asp:BoundField DataField="id" HeaderText="id">
                            <ItemStyle HorizontalAlign="Right" Font-Bold="True" Width="30px" />
                        </asp:BoundField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <a href="HelpdeskApiDetails.aspx?actionid=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("id"))) %>"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("name"))) %></a>
                            </ItemTemplate>
                            <ItemStyle Width="180px" />    
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Label ID="TemplateActionDescription" Text='<%# HttpUtility.HtmlEncode(Eval("description").ToString().Length>150 ? Eval("description").ToString().Substring(0, 150)+"...":Eval("description").ToString()) %>' runat="server"></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="180px" />
                        </asp:TemplateField>   
                        <asp:TemplateField>
                            <ItemTemplate>
                                <%# Eval("require_authentication").ToString()=="True" ? "<img src=\"/img/silk/accept_16.png\"  />":"" %>                             
                            </ItemTemplate>
                            <ItemStyle Width="100px" />
                        </asp:TemplateField>
                       </Columns>
                        <EmptyDataRowStyle CssClass="MessageLabel" />
                    </asp:GridView>
                </div>
                <asp:SqlDataSource ID="SqlDataActions" runat="server" ConnectionString="<%$ LS:ConnectionString %>"
                    SelectCommand="SELECT * FROM [tsysApiActions] ORDER BY [id]">
                </asp:SqlDataSource>
                <p>&nbsp;</p>
				<hr />
                <p>&nbsp;</p>
				<b style="font-size: 14px;">API Resuests Table</b>
                <br /> 
                This table displays information on all API requests made in the last 90 days. Use the Filter option to find specific requests.
                <br />
                To view API requests in the last 90 days <a href="?viewapilog=1">click here</a>
                <%
                 if (!string.IsNullOrEmpty(Request.QueryString["viewapilog"]))
                 {
                     LS.Web.PrintReportBackLink(__w, "");
                     LS.Web.TableHeader(__w, "732px");
                     if (LS.Controllers.ApiController.APIlogTableEnabled == false) LS.Web.ActionResultMessage(__w, false, "There is an issue with your logging configuration. The API request logging may be disabled.", true);
                %>
                    <div runat="server" visible="false" id="noqueuelogsmessage">
                        <center><h2>No api access in the past <%# LS.Controllers.ApiController.APILogTimeSetting.ToString("d") %> days.</h2></center>
                    </div>
                <%
                 LS.Web.TableEnd(__w);                
                
                 LS.Web.DataGridHeader(__w);

                 dgapilog.Visible = true;                 
                %>

                 
                <%
                 }
                %>


                <asp:GridView ID="dgapilog" 
                ClientIDMode="Static"
                runat="server" 
                AutoGenerateColumns="False"
                CssClass="main_gridview"
                ShowHeaderWhenEmpty="True"
                EmptyDataText="No api access in the past 90 days.<br>Use <a href='?viewapilog=1'>view api log</a> to review past entries."
                DataKeyNames="id"
                DataSourceID="SqlDataSourceApidata"
                AllowPaging="True" 
                AllowSorting="True" 
                DataMember="DefaultView" 
                PageSize="25" 
                Width="100%" 
                HorizontalAlign="Center"
                Visible="False" EnableModelValidation="True">
                        <HeaderStyle CssClass="dgMainheader" Height="25px" />
                        <Columns>
                            <asp:BoundField DataField="id" HeaderText="ID"  SortExpression="id">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                            <asp:BoundField DataField="url" HeaderText="URL" SortExpression="url">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                            <asp:BoundField DataField="httpaction" HeaderText="HTTPaction" SortExpression="httpaction">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                            <asp:BoundField DataField="result" HeaderText="Result" SortExpression="result">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                            <asp:BoundField DataField="apikey" HeaderText="Api Key"  SortExpression="apikey">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                            <asp:BoundField DataField="datelogstamp" HeaderText="Log Entry Creation Date" SortExpression="datelogstamp">
                            <ItemStyle Width="75px" />
                            </asp:BoundField>
                        </Columns>
                        <PagerSettings Position="TopAndBottom" />
                        <RowStyle CssClass="dgMain" />
                        <AlternatingRowStyle CssClass="dgMainalt" />                        
                    </asp:GridView>
                <asp:SqlDataSource ID="SqlDataSourceApidata" runat="server" ConnectionString="<%$ LS:ConnectionString %>"></asp:SqlDataSource>		
            </td>
        </tr>
    </table>

	<script type="text/javascript">
		function CopyToClipboard(text) {
			prompt('Here is your key: (please select and use CTRL+C):', text);
		}					
	</script>                          
</asp:Content>
