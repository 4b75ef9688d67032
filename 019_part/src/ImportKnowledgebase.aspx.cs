/*
 * Page code-behind whose load handler is empty, so loading runs no server logic.
 */
using System;
using System.Data.OleDb;


public partial class Knowledgebase_ImportKnowledgebase : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
