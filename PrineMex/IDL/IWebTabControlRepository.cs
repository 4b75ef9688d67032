/*
 * Lists the iframe web tab controls, and removes one by id or updates one, each through a
 * DatabaseContext.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface IWebTabControlRepository
    {
        List<WebTabControl> GetIFrameControls(DatabaseContext context);
        void RemoveIFrameControlById(int id, DatabaseContext context);
        void UpdateIFrameControl(WebTabControl control, DatabaseContext context);
    }
}
