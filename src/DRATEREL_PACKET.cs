using System.IO;

// DrateRel wire format (little-endian), followed by the stand-in server too:
//   header, 4 bytes: ushort sSize (whole packet, header included), ushort sCommand (eCOMMAND)
//   bodies:
//     _PG_CS_CONNECT_8            int iUserKey
//     _PG_SC_CONNECT_RESULT_9     byte byResult (0 accepted, anything else refused)
//     _PG_CS_BUY_ITEM_REQ_V4_12   int iUserKey, int iShopCode
//     _PG_SC_BUY_ITEM_REQ_V4_13   byte byResult (0 counted), int iShopCode

/// <summary>
/// One DrateRel message: header fields and the body (byteBuffer, without the header).
/// </summary>
public class DRATEREL_PACKET
{
	public const int HEADER_SIZE = 4;
	public const int HEADER_SIZE_OFFSET = 0;

	public short sSize;
	public short sCommand;
	public byte[] byteBuffer;

	MemoryStream ms;
	protected BinaryReader br;
	protected BinaryWriter bw;

	public DRATEREL_PACKET()
	{
		sSize = 0;
	}

	/// <summary>
	/// _Frame is a whole message, header included.
	/// </summary>
	public DRATEREL_PACKET(byte[] _Frame)
	{
		sSize = (short)(_Frame[0] | (_Frame[1] << 8));
		sCommand = (short)(_Frame[2] | (_Frame[3] << 8));
		byteBuffer = new byte[_Frame.Length - HEADER_SIZE];
		System.Array.Copy(_Frame, HEADER_SIZE, byteBuffer, 0, byteBuffer.Length);
	}

	protected void Initialize_REQ(DrateRelProtocol.eCOMMAND _Command)
	{
		sCommand = (short)_Command;
		ms = new MemoryStream();
		bw = new BinaryWriter(ms);
		bw.Write((ushort)0);
		bw.Write((ushort)sCommand);
	}

	/// <summary>
	/// Fills in the size and sends; dropped when not connected.
	/// </summary>
	protected void Release_REQ()
	{
		bw.Flush();
		sSize = (short)ms.Length;
		bw.Seek(0, SeekOrigin.Begin);
		bw.Write((ushort)ms.Length);
		bw.Flush();

		DrateRelNetMgr.Send(ms.ToArray());

		bw.Close();
		ms.Close();
	}

	protected void Initialize_ANS(ref DRATEREL_PACKET _data)
	{
		sSize = _data.sSize;
		sCommand = _data.sCommand;
		byteBuffer = _data.byteBuffer;
		ms = new MemoryStream(_data.byteBuffer);
		br = new BinaryReader(ms);
	}

	protected void Release_ANS()
	{
		br.Close();
		ms.Close();
	}
}
