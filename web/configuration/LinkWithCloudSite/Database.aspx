<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Database.aspx.cs" Inherits="configuration_LinkWithCloudSite_Database" EnableViewState="false" %>
<table class="configtable" id="databasetable">
    <thead>
        <tr>
            <th>Database server</th>
            <th>Database size</th>
            <th>Assets</th>
        </tr>
    </thead>
    <tbody>
        <tr>
            <td><%: DatabaseName %></td>
            <td><%: (DbSizeInfo.DataSize + DbSizeInfo.LogSize) / 1048576 %> MB</td>
            <td><%: AssetCount %></td>
        </tr>
    </tbody>
</table>
