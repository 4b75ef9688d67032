/*
 * Parses and rebuilds one node-status record payload: a one-byte name count, that many 18-byte
 * node names, a 6-byte unit id, two single bytes, then a fixed run of big-endian 16-bit and 32-bit
 * counters. The constructor reads these fields in order through a moving offset, and Serialize
 * writes them back in that same order. With no names the payload is 47 bytes (1 count byte plus 46
 * fixed bytes); with two names it is 83 bytes (47 + 2 × 18).
 */
using System;
using System.Collections.Generic;
using PrineMex.Utilities.Converters;

namespace PrineMex.Nbtstat
{
  public class NbtstatResourceRecordDataNbstat : NbtstatResourceRecordData
  {
    /// <summary>
    /// Assigned only through SetNodeNames from the constructor and exposed read-only through
    /// NodeNames.
    /// </summary>
    private NbtstatNodeName[] _nodeNames;
    /// <summary>
    /// Filled with exactly 6 bytes by the constructor. Serialize writes at most the first 6 bytes
    /// and pads a shorter array with zeros, so the output layout stays fixed.
    /// </summary>
    public byte[] UniqueUnitID;
    public byte Jumpers;
    public byte TestResult;
    public short VersionNumber;
    public short PeriodOfStatistics;
    public short NumberOfCrcs;
    public short NumberAlignmentErrors;
    public short NumberOfCollisions;
    public short NumberSendAborts;
    public int NumberGoodSends;
    public int NumberGoodReceives;
    public short NumberRetransmits;
    public short NumberNoResourceConditions;
    public short NumberFreeCommandBlocks;
    public short TotalNumberCommandBlocks;
    public short MaxTotalNumberCommandBlocks;
    public short NumberPendingSessions;
    public short MaxNumberPendingSessions;
    public short MaxTotalSessionsPossible;
    public short SessionDataPacketSize;

    /// <summary>
    /// i works as a read cursor that each step advances by the size of the field it just read. The
    /// buffer must hold 1 + 18 × count + 46 bytes from the starting offset, or an index or copy
    /// call throws.
    /// </summary>
    public NbtstatResourceRecordDataNbstat(byte[] bytes, int i, short len)
    {
      var names = new List<NbtstatNodeName>();
      // The name count is a single unsigned byte, so from 0 to 255 names. A count of 0 leaves
      // NodeNames as an empty array rather than null.
      var nameCount = bytes[i];
      i++;
      for (var j = 0; j < nameCount; j++)
      {
        names.Add(new NbtstatNodeName(bytes, i));
        // Each node name is taken to fill exactly 18 bytes, so the next field starts 18 bytes
        // later.
        i += 18;
      }
      SetNodeNames(names.ToArray());

      UniqueUnitID = new byte[6];
      Array.Copy(bytes, i, UniqueUnitID, 0, 6);
      i += 6;

      Jumpers = bytes[i];
      i++;

      TestResult = bytes[i];
      i++;

      // Every multi-byte counter from here on is read in network (big-endian) order.
      VersionNumber = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      PeriodOfStatistics = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberOfCrcs = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberAlignmentErrors = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberOfCollisions = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberSendAborts = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      // The good-send and good-receive counts are the only 4-byte fields; every other counter
      // takes 2 bytes.
      NumberGoodSends = BigEndianBitConverter.ToInt(bytes, i);
      i += 4;

      NumberGoodReceives = BigEndianBitConverter.ToInt(bytes, i);
      i += 4;

      NumberRetransmits = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberNoResourceConditions = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;


      NumberFreeCommandBlocks = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      TotalNumberCommandBlocks = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      MaxTotalNumberCommandBlocks = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      NumberPendingSessions = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      MaxNumberPendingSessions = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      MaxTotalSessionsPossible = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;

      SessionDataPacketSize = BigEndianBitConverter.ToShort(bytes, i);
      i += 2;
    }

    public NbtstatNodeName[] NodeNames
    {
      get { return _nodeNames; }
    }

    private void SetNodeNames(NbtstatNodeName[] value)
    {
      _nodeNames = value;
    }

    /// <summary>
    /// Writes the same field order the constructor reads, so a parsed record serializes back to the
    /// same layout.
    /// </summary>
    public override byte[] Serialize()
    {
      var bytes = new List<byte>();
      // The count is cast to a byte, so it matches the one-byte field that the constructor reads.
      bytes.Add((byte)NodeNames.Length);
      foreach (var nodeName in NodeNames)
      {
        bytes.AddRange(nodeName.Serialize());
      }

      int i;
      for (i = 0; i < 6; i++)
      {
        if (i < UniqueUnitID.Length)
        {
          bytes.Add(UniqueUnitID[i]);
        }
        else
        {
          bytes.Add(0);
        }
      }

      bytes.Add(Jumpers);
      bytes.Add(TestResult);
      bytes.AddRange(BigEndianBitConverter.GetBytes(VersionNumber));
      bytes.AddRange(BigEndianBitConverter.GetBytes(PeriodOfStatistics));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberOfCrcs));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberAlignmentErrors));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberOfCollisions));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberSendAborts));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberGoodSends));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberGoodReceives));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberRetransmits));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberNoResourceConditions));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberFreeCommandBlocks));
      bytes.AddRange(BigEndianBitConverter.GetBytes(TotalNumberCommandBlocks));
      bytes.AddRange(BigEndianBitConverter.GetBytes(MaxTotalNumberCommandBlocks));
      bytes.AddRange(BigEndianBitConverter.GetBytes(NumberPendingSessions));
      bytes.AddRange(BigEndianBitConverter.GetBytes(MaxNumberPendingSessions));
      bytes.AddRange(BigEndianBitConverter.GetBytes(MaxTotalSessionsPossible));
      bytes.AddRange(BigEndianBitConverter.GetBytes(SessionDataPacketSize));

      return bytes.ToArray();
    }
  }
}
