/*
 * Converts between protobuf objects and the framed, optionally compressed bytes used on the wire.
 * Read looks up the registered type for a message number, decompresses by the compression byte and
 * deserializes into a packet bound to the handler. Write serializes an outgoing packet,
 * zlib-compresses payloads over 1024 bytes and prefixes the header. The static helpers wrap zlib
 * and Snappy.
 */
using System;
using System.IO;
using System.Collections.Generic;
using zlib;
using ProtoBuf;

namespace UnityNetwork
{
    public class MessageCompressType
    {
        public const byte Unencrypted = 0;
        public const byte Zip = 1;
        public const byte Snappy = 2;
    }

    // parse message
    public class MessageParse
    {
        /// <summary>
        /// Serialized payloads longer than this many bytes are zlib-compressed before sending.
        /// </summary>
        const int maxMsgCompressLen = 1024;
        public MessageData curMessageData;
        public MessageParse()
        {
            curMessageData = new MessageData();
        }

        /// <summary>
        /// Returns null when the number has no registered handler, or when decompression or
        /// deserialization fails. Each failure is logged as a warning.
        /// </summary>
        public NetPacketRecv Read(int msgNo, byte[] data, byte compressType)
        {
            MessageType type = curMessageData.GetMsg(msgNo);
            if (type == null)
            {
                return null;
            }

            // Any nonzero type other than Zip is decoded as Snappy. A decompression exception is
            // logged and yields null.
            if (compressType != MessageCompressType.Unencrypted)
            {
                try
                {
                    if (compressType == MessageCompressType.Zip)
                    {
                        data = DecompressData(data);
                    }
                    else
                    {
                        data = SnappyDecompressData(data);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.LogWarning("MessageParse.Read decompress failed, msgNo " + msgNo + ": " + ex.Message);
                    return null;
                }
            }
            MemoryStream buffer = new MemoryStream(data);
            buffer.SetLength(data.Length);

            NetPacketRecv packet = null;
            try
            {
                object arg = ProtoBuf.Serializer.NonGeneric.Deserialize(type.msgType, buffer);
                packet = new NetPacketRecv(msgNo, arg, type.callback, type.target);
            }
            catch (Exception ex)
            {
                Debuger.LogWarning("MessageParse.Read deserialize failed, msgNo " + msgNo + ": " + ex.Message);
                return null;
            }
            return packet;
        }
        
        /// <summary>
        /// Returns null, after a warning, if serialization or compression fails.
        /// </summary>
        public static byte[] Write(NetPacketSend packet)
        {
            MemoryStream buffer = new MemoryStream();
            try
            {
                Serializer.Serialize(buffer, packet.obj);
            }
            catch (Exception ex)
            {               
                Debuger.LogWarning("MessageParse.Write serialize failed, msgNo " + packet.msgNo + ": " + ex.Message);
                return null;
            }

            byte[] data = buffer.ToArray();
            // The length field counts the 2 message-number bytes plus the payload. For example, a
            // 100-byte payload gives 102 and a 106-byte frame.
            int dataLength = data.Length + 2;
            byte compressType = MessageCompressType.Unencrypted;
            if (data.Length > maxMsgCompressLen)
            {
                try
                {
                    data = CompressData(data);
                }
                catch (Exception ex)
                {
                    Debuger.LogWarning("MessageParse.Write compress failed, msgNo " + packet.msgNo + ": " + ex.Message);
                    return null;
                }
                
                compressType = MessageCompressType.Zip;
                // Recomputed from the compressed size. For example, 2000 bytes compressed to 600
                // gives 602.
                dataLength = data.Length + 2;
            }

            BytesStream bytesMemory = new BytesStream(dataLength + 6);
            // The length is written low byte first in three bytes, so only values below 2^24 are
            // represented.
            bytesMemory.Write((byte)dataLength);
            bytesMemory.Write((byte)(dataLength >> 8));
            bytesMemory.Write((byte)(dataLength >> 16));
            bytesMemory.Write(compressType);
            // The message number is narrowed to 16 bits.
            bytesMemory.Write((short)packet.msgNo);
            bytesMemory.Write(data);
            return bytesMemory.GetUsedBytes();
        }

        /// <summary>
        /// Reads the zlib stream in 4096-byte chunks until read returns 0 or less. Each chunk is
        /// copied whole into a scratch list, and only its first ret bytes are kept.
        /// </summary>
        public static byte[] DecompressData(byte[] datas)
        {
            MemoryStream stream = new MemoryStream(datas);
            ZInputStream z = new ZInputStream(stream);
            List<byte> reBuf = new List<byte>();
            byte[] buff = new byte[4096];
            int ret;
            List<byte> dataBuf = new List<byte>();
            while ((ret = z.read(buff, 0, 4096)) > 0)
            {
                dataBuf.AddRange(buff);
                reBuf.AddRange(dataBuf.GetRange(0, ret));
                dataBuf.Clear();
            }
            return reBuf.ToArray();
        }

        public static byte[] SnappyDecompressData(byte[] data)
        {
            SnappyDecompressor d = new SnappyDecompressor();
            byte[] buf = d.Decompress(data, 0, data.Length);
            return buf;
        }

        /// <summary>
        /// Allocates the worst-case Snappy size, then trims the result to the bytes actually
        /// written.
        /// </summary>
        public static byte[] SnappyCompressData(byte[] data)
        {
            SnappyCompressor c = new SnappyCompressor();
            byte[] dataDest = new byte[c.MaxCompressedLength(data.Length)];
            int nCompress = c.Compress(data, 0, data.Length, dataDest);
            byte[] head = new byte[nCompress];
            Array.Copy(dataDest, head, nCompress);
            return head;
        }

        /// <summary>
        /// finish flushes the remaining compressed bytes before the stream is closed and the memory
        /// buffer is read.
        /// </summary>
        public static byte[] CompressData(byte[] datas)
        {
            MemoryStream ms = new MemoryStream();
            ZOutputStream stream = new ZOutputStream(ms, zlibConst.Z_DEFAULT_COMPRESSION);
            stream.Write(datas, 0, datas.Length);
            stream.finish();
            stream.Close();
            return ms.ToArray();
        }
    }
}
