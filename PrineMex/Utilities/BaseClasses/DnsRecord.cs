/*
 * Decodes a DNS message: the header's counts tell how many questions to skip and how many resource
 * records to read, and each record's name and type are read. ReadName turns compressed names into
 * dotted text. PTR and SRV records also get their target name, TXT records their length-prefixed
 * strings; records of other types keep only name and type.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// A resource record of a DNS answer (RFC 1035): PTR and SRV give a target name, TXT its strings.
    /// </summary>
    public class DnsRecord
    {
        public const byte Ptr = 12;
        public const byte Txt = 16;
        public const byte Srv = 33;

        public string Name { get; private set; }
        public int Type { get; private set; }
        public string Target { get; private set; } = string.Empty;
        public List<string> Strings { get; } = new List<string>();

        /// <summary>
        /// The answer, authority and additional records of a message.
        /// </summary>
        public static List<DnsRecord> ReadAll(byte[] message)
        {
            var records = new List<DnsRecord>();
            // Header counts are big-endian 16-bit words: QDCOUNT at bytes 4-5, then ANCOUNT,
            // NSCOUNT and ARCOUNT, which are summed into one record count.
            int questions = (message[4] << 8) | message[5];
            int count = ((message[6] << 8) | message[7]) + ((message[8] << 8) | message[9]) + ((message[10] << 8) | message[11]);
            int i = 12;
            for (int q = 0; q < questions; q++)
            {
                ReadName(message, ref i);
                // Skips the question's 2-byte type and 2-byte class.
                i += 4;
            }

            for (int r = 0; r < count && i < message.Length; r++)
            {
                var record = new DnsRecord { Name = ReadName(message, ref i), Type = (message[i] << 8) | message[i + 1] };
                // After the 2-byte type, 2-byte class and 4-byte TTL comes the 2-byte data length.
                int length = (message[i + 8] << 8) | message[i + 9];
                int data = i + 10;
                // The next record starts right after the data whatever the type, while at walks
                // the data on its own.
                i = data + length;
                int at = data;
                if (record.Type == Ptr)
                {
                    record.Target = ReadName(message, ref at);
                }
                else if (record.Type == Srv)
                {
                    // Skips the SRV priority, weight and port, two bytes each.
                    at += 6;
                    record.Target = ReadName(message, ref at);
                }
                else if (record.Type == Txt)
                {
                    while (at < i)
                    {
                        record.Strings.Add(Encoding.UTF8.GetString(message, at + 1, message[at]));
                        at += message[at] + 1;
                    }
                }

                records.Add(record);
            }

            return records;
        }

        public override string ToString()
        {
            return Name + " " + Type + " " + Target + string.Join(" ", Strings);
        }

        /// <summary>
        /// A name at the position, following compression pointers; the position moves past it.
        /// </summary>
        private static string ReadName(byte[] message, ref int position)
        {
            var labels = new List<string>();
            int at = position;
            bool jumped = false;
            // The hop limit stops a loop of compression pointers from running forever.
            for (int hops = 0; hops < 64; hops++)
            {
                int length = message[at];
                if (length == 0)
                {
                    at++;
                    break;
                }

                if ((length & 0xC0) == 0xC0)
                {
                    if (!jumped)
                    {
                        // Only the first pointer sets the caller's position, two bytes past it;
                        // later hops move only inside the message.
                        position = at + 2;
                    }

                    jumped = true;
                    // The low 14 bits are an offset from the message start: C0 0C gives 12, the
                    // first name after the header.
                    at = ((length & 0x3F) << 8) | message[at + 1];
                    continue;
                }

                labels.Add(Encoding.UTF8.GetString(message, at + 1, length));
                at += length + 1;
            }

            if (!jumped)
            {
                position = at;
            }

            return string.Join(".", labels);
        }
    }
}
