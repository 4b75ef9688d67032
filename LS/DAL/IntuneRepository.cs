using System.Data;

namespace LS.DAL
{
    /// <summary>The Intune devices of the assets (tblIntuneDevice).</summary>
    public class IntuneRepository
    {
        public DataTable GetIntuneDevice(int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblIntuneDevice WHERE Id = @id", DB.NewDBParameter("@id", id));
        }
    }
}
