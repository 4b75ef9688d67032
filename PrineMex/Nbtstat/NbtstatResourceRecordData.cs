namespace PrineMex.Nbtstat
{
    /// <summary>
    /// The data part of a resource record in a NetBIOS name service answer.
    /// </summary>
    public abstract class NbtstatResourceRecordData
    {
        public abstract byte[] Serialize();
    }
}
