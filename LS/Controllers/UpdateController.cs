using LS.Enums;

namespace LS.Controllers
{
    /// <summary>Tells the other programs that a piece of data changed: its stamp in tsysUpdateDates.</summary>
    public static class UpdateController
    {
        public static void Update(UpdateItem item)
        {
            DB.ExecuteNonQuery("UPDATE tsysUpdateDates SET UpdateDate = GETDATE() WHERE TableName = @item", DB.NewDBParameter("@item", item.ToString()));
        }
    }
}
