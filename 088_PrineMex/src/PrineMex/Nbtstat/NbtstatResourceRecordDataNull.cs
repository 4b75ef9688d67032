/*
 * Holds a record payload as raw bytes: the constructor copies len bytes from offset i, and
 * Serialize returns that same array.
 */
using System;

namespace PrineMex.Nbtstat
{
  public class NbtstatResourceRecordDataNull : NbtstatResourceRecordData
  {
    private readonly byte[] _data;

    public NbtstatResourceRecordDataNull(byte[] bytes, int i, short len)
    {
      _data = new byte[len];
      for (int j = 0; j < len; j++)
      {
        Data[j] = bytes[i + j];
      }
    }

    public Byte[] Data
    {
      get { return _data; }
    }

    public override byte[] Serialize()
    {
      return Data;
    }
  }
}
