/*
 * Holds one decoded sync reply. AndroidAdbFile reads an entry's mode, size and mtime from header
 * offsets 4, 8 and 12 and its name from the UTF-8 payload, while ByteArrayKeeper ignores the
 * header and keeps the raw payload.
 */
using System;
using System.Text;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
	public class AndroidAdbFile : ISyncPacket
	{
		public int Mode;
		public int Size;
		public int Mtime;
		public string Name;

		public void SetHeader(byte[] header)
		{
			Mode = BitConverter.ToInt32(header, 4);
			Size = BitConverter.ToInt32(header, 8);
			Mtime = BitConverter.ToInt32(header, 12);
		}

		public void SetData(byte[] data)
		{
			Name = Encoding.UTF8.GetString(data);
		}

		public override string ToString()
		{
			return $"Name: {Name}, Size: {Size}, Mode: {Mode}, Mtime: {Mtime}";
		}
	}

	class ByteArrayKeeper : ISyncPacket
	{
		public byte[] Data;

		public void SetHeader(byte[] header)
		{
		}

		public void SetData(byte[] data)
		{
			Data = data;
		}
	}
}
