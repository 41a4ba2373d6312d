/*
 * A buffer of 16-bit words: _size 64 allocates 128 bytes, and Length gives back 64.
 */
namespace Milabex.Devices.ScorpionMono
{
	public class ScorpionPacket
	{
		public uint Id { get; set; }
		public int Number { get; set; }
		public int Total { get; set; }
		public byte[] Data { get; set; }
		public int Length { get { return Data.Length / 2; } }
		public ScorpionPacket(int _size)
		{
			Data = new byte[2 * _size];
		}
	}
}
