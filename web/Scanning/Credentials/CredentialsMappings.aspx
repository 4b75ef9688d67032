<%@ Page Language="C#" Inherits="Scanning_Credentials_CredentialsMappings" CodeBehind="CredentialsMappings.aspx.cs" EnableViewState="false" %>

<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Models" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="LS.Extensions" %>
<%@ Import Namespace="System" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Controllers.Aws" %>

<%@ Import Namespace="Ralvorix.FeatureToggles" %>

<style>
    .gray {
        color: #a4a4a4;
    }
</style>
<script type="text/javascript">
    $(document).ready(function () {
        $('#mappingtypefilter').LSSlimSelect(true, 'width: 300px;');
    });
</script>
<table class="configtable" id="mapcredentials" data-cy="credential-mapping">
    <thead>
        <tr>
            <th class="lock"></th>
            <th class="dummy"></th>
            <th style="cursor: pointer" class="mappingssort <%:Request["mappingssort"]=="2"?"sorting_"+Request["mappingsorder"]:"" %>">Mapping type</th>
            <th style="cursor: pointer" class="mappingssort <%:Request["mappingssort"]=="3"?"sorting_"+Request["mappingsorder"]:"" %>">Mapped to</th>
            <th>Credentials</th>
            <th width="16"></th>
            <th width="16"></th>
        </tr>
        <tr>
            <th class="dummy"></th>
            <th colspan="2">
                <select id="mappingtypefilter" class="selectfilter stylish" style="width: 100%">
                    <option value="0" style="background-image: url(<%=General.PathPrefix()%>images/blank.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;" data-cy="option-none-selected">None Selected...</option>
                    <% 
                        var orderedMappingTypes = (Enum.GetValues(typeof(CredentialMappingType))).Cast<CredentialMappingType>().Distinct()
                                                                                .OrderBy(x => x.GetDescription()).ToList();

                        foreach (var ordType in orderedMappingTypes)
                        {%>
                        <option value="<%=(int)ordType%>" data-cy="option-<%=(int)ordType%>" <%=Request["mappingtypefilter"] == ((int)ordType).ToString() ? "selected" : "" %> style="background-image: url(<%=General.PathPrefix()%>images/<%:CredentialMappingTypeMethods.GetIcon(ordType)%>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%:ordType.GetDescription()%></option>
                    <%}%>
                </select>
            </th>
            <th><input type="text" class="filtercol" id="mappingtargetfilter" value="<%:Request["mappingtargetfilter"]%>"></th>
            <th></th>
            <th width="16"></th>
            <th width="16"></th>
        </tr>
    </thead>
    <tbody>
        <% 
            var removable = new List<CredentialMappingType> { CredentialMappingType.FileBasedCredentialMapping, CredentialMappingType.UnknownServicesAccounts };
            foreach (var mapping in CredentialMappings.Item2)
            {

                bool deprecationType = removable.Contains(mapping.Value.Type);%>
            <tr data-cy="credential-mapping-<%:(int)mapping.Value.Type%>-<%:mapping.Value.ItemID%>">
                <td valign="top"><img src="<%=General.PathPrefix()%>images/<%:mapping.Value.Type == CredentialMappingType.AwsIndividual ? AwsConfigController.GetIconForScanningRegionId(int.Parse(mapping.Value.ItemID)) : mapping.Value.Type.GetIcon()%>" width="16" height="16" /></td>
                <td axis="id" class="lock nodisplay"><%:mapping.Value.ItemID%></td>
                <td valign="top" class="lock" axis="type" data-value="<%:mapping.Value.Type%>" data-cy="mapping-type<%:mapping.Value.Type%>">
                    <div class="display-flex">
                    <span><%:mapping.Value.Type.GetDescription()+""%></span>
                    <% if (deprecationType) { %>
                        <img alt="" src="<%=General.PathPrefix()%>images/warning-orange16.png" width="14" height="14" class="infoImageBalloon align-right" rel="1All <%:mapping.Value.Type.GetDescription()%> credentials <strong>will no longer be available from July 2021</strong>. We highly recommend that you create new <strong>Microsoft Cloud Service</strong> credentials instead."/>
                    <% } %>
                    </div>
                    
                </td>
                <td valign="top" class="lock <%:deprecationType ? "gray" : String.Empty %>" axis="DomainName" data-cy="mapped-to-<%:mapping.Value.Mapping%>"><%:mapping.Value.Mapping%></td>
                <td valign="top" class="lock <%:deprecationType ? "gray" : String.Empty %>" width="240" valign="top" data-cy="mapped-credentials">
                        <div class="CredentialBlock">
                            <div class="SortWrap">
                              <ul <%=mapping.Value.Type != CredentialMappingType.File 
                                        && mapping.Value.Type != CredentialMappingType.FileBasedCredentialMapping 
                                        && mapping.Value.Type != CredentialMappingType.UnknownServicesAccounts 
                                        && mapping.Value.Type != CredentialMappingType.FileExtensions
                                        && mapping.Value.Type != CredentialMappingType.FilePathRule
                                        && mapping.Value.Type != CredentialMappingType.FileMd5
                                        && mapping.Value.Type != CredentialMappingType.AwsIndividualMicsoftCredential
                               ? "class=\"SortCredentialList\"" : ""%>>
                                <%
                                    var i = 0;
                                    foreach (var credential in mapping.Value.Credentials.Values)
                                    {
                                        if (!FeatureTogglesProvider.IsLapsEnabled && credential.Type == CredentialType.MS_LAPS)
                                        {
                                            continue;
                                        }

                                        i ++;%>

                                        <li id="<%=i%>_<%=credential.CredID%>" <%=mapping.Value.Type != CredentialMappingType.File 
                                                                                            && mapping.Value.Type != CredentialMappingType.FileBasedCredentialMapping 
                                                                                            && mapping.Value.Type != CredentialMappingType.UnknownServicesAccounts 
                                                                                            && mapping.Value.Type != CredentialMappingType.FileExtensions
                                                                                            && mapping.Value.Type != CredentialMappingType.FilePathRule
                                                                                            && mapping.Value.Type != CredentialMappingType.FileMd5
                                                                                            ? "title=\"Drag to change scan priority\"" : "" %>>
                                            <img width="10" height="10" class="litypeimg" src="<%=General.PathPrefix()%>images/<%=credential.Icon%>" align="absbottom" style="padding-top: 1px;"/>
                                            <div style="display: inline; " class="liText credname<%=credential.CredID%>" data-cy="mapping-credential-<%:credential.Name%>"><%:credential.Name%></div>
                                            <% if (mapping.Value.Type != CredentialMappingType.File 
                                                    && mapping.Value.Type != CredentialMappingType.FileBasedCredentialMapping 
                                                    && mapping.Value.Type != CredentialMappingType.UnknownServicesAccounts 
                                                    && mapping.Value.Type != CredentialMappingType.FileExtensions
                                                    && mapping.Value.Type != CredentialMappingType.FilePathRule
                                                    && mapping.Value.Type != CredentialMappingType.FileMd5) {%>
                                                <a href="#" class="liDelete" rel="<%=credential.CredID%>" title="Remove credential"><img width="10" height="10" src="<%=General.PathPrefix()%>images/delete16.png"/></a>
                                            <%}%> 
                                        </li>
                                    <%}
                                %>
                                <% if (mapping.Value.Type != CredentialMappingType.File &&
                                        mapping.Value.Type != CredentialMappingType.AwsIndividualMicsoftCredential &&
                                        mapping.Value.Type != CredentialMappingType.AzureMicrosoft &&
                                        mapping.Value.Type != CredentialMappingType.AzureIndividual &&
                                        mapping.Value.Type != CredentialMappingType.FileMd5) {%>
                                        <li class="ui-state-disabled"  title="drag to change scan priority" <%=mapping.Value.Type == CredentialMappingType.FileBasedCredentialMapping 
                                                                                                                || mapping.Value.Type == CredentialMappingType.UnknownServicesAccounts 
                                                                                                                || mapping.Value.Type == CredentialMappingType.FileExtensions
                                                                                                                || mapping.Value.Type == CredentialMappingType.FilePathRule
                                                                                                                && (mapping.Value.Type != CredentialMappingType.FileMd5)
                                                                                                                ? "style=\"display: none;\"":"" %>>
                                            <img width="10" height="10" class="litypeimg" src="<%=General.PathPrefix()%>images/evsuccess.png" align="absbottom" style="padding-top: 1px;"/>
                                            <div class="liText">Global Credentials</div>
                                            <a href="#" class="liDelete" rel="" title="Remove credential" style="display: none;"><img width="10" height="10" src="<%=General.PathPrefix()%>images/delete16.png"/></a>
                                        </li>
                                    <%}%>               
                            </ul>
                        </div>
                    </div>
                </td>
                <td class="secondlast" valign="top" width="80">
                    <% if (mapping.Value.Type != CredentialMappingType.FileBasedCredentialMapping 
                            && mapping.Value.Type != CredentialMappingType.UnknownServicesAccounts 
                            && mapping.Value.Type != CredentialMappingType.FileExtensions
                            && mapping.Value.Type != CredentialMappingType.FilePathRule
                            && mapping.Value.Type != CredentialMappingType.FileMd5
                            && (mapping.Value.Type != CredentialMappingType.AwsIndividualMicsoftCredential))
                            { %>
                        <a rel="WidgetId" class="addCredential btn" title="<%=mapping.Value.Type == CredentialMappingType.File ? "Change" : "Add" %> credential"  href="<%=General.PathPrefix()%>Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping"><img src="<%=General.PathPrefix()%>images/<%=mapping.Value.Type == CredentialMappingType.File ? "fullscan" : "plusbl"%>.png" width="12" height="12"/>&nbsp;Credential</a>
                    <%}%>
                </td>
                <% if (mapping.Value.Type != CredentialMappingType.FilePathRule 
                    && mapping.Value.Type != CredentialMappingType.FileMd5 
                    && mapping.Value.Type != CredentialMappingType.FileBasedCredentialMapping
                    && mapping.Value.Type != CredentialMappingType.FileExtensions
                    && mapping.Value.Type != CredentialMappingType.UnknownServicesAccounts
                    && mapping.Value.Type != CredentialMappingType.AwsIndividual
                    && mapping.Value.Type != CredentialMappingType.Aws
                     && mapping.Value.Type != CredentialMappingType.Workgroup) 
                    { %>
                    <td valign="top" style="text-align: center;">
                        <a href="<%=General.PathPrefix()%>Scanning/Credentials/credentialsactions.aspx?action=delMapping" class="delMapping"><img src="<%=General.PathPrefix()%>images/delete16.png" width="16" height="16"/></a>
                    </td>
                <%}else {%>
                    <td class="lock"></td>
                <%}%>
            </tr> 
        <%}%>
    </tbody>
</table>
<p style="display: none;" id="countmappings"><%=CredentialMappings.Item1%></p>
