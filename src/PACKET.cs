/*
 * Reads and writes the packets exchanged with a NetServer. Each packet starts with an 8-byte
 * header of four little-endian ushorts (mark, checksum, size, protocol id), followed by a body of
 * fields in a fixed order. To send, a subclass calls Initialize_REQ to open an in-memory writer
 * and reserve the header, writes its fields with the SetData overloads, then calls Release_REQ,
 * which writes the size into the header and hands the stream to the server. To receive,
 * Initialize_ANS wraps another packet's byteBuffer in a reader, the GetData overloads pull fields
 * in wire order, and Release_ANS closes the reader. The ms, br and bw fields carry that state
 * between the paired calls.
 */
using UnityEngine;
using System.IO;

public class PACKET {
	/// <summary>
	/// GetMark reads the top three bits; GetSequenceNum derives the sequence number from the rest.
	/// </summary>
	public ushort Mark;
	public ushort CheckSum;
	/// <summary>
	/// Total packet length as read from the header. On the send path the size written comes from
	/// the stream length in Release_REQ, not from this field.
	/// </summary>
	public ushort size;
    public ushort ptcl;
 	/// <summary>
 	/// Body bytes that Initialize_ANS reads from when this packet is the source passed to it.
 	/// </summary>
 	public byte[] byteBuffer;

	/// <summary>
	/// These are set by the Initialize_ methods and closed by the matching Release_ methods, so
	/// every GetData or SetData call depends on the right Initialize_ having run first.
	/// </summary>
	MemoryStream ms;
	protected BinaryReader br;
	BinaryWriter bw;

	public PACKET() {
		size = 0;
	}

	/// <summary>
	/// Reads only the 8-byte header from the stream's current position, in the order Mark,
	/// CheckSum, size, ptcl. The local reader shadows the br field, which stays unset here. Closing
	/// the reader also closes the stream passed in, so the caller cannot read further from it
	/// afterwards.
	/// </summary>
	public PACKET( MemoryStream ms ) {
		BinaryReader br = new BinaryReader( ms );
		Mark		= br.ReadUInt16 ();
		CheckSum	= br.ReadUInt16 ();
		size		= br.ReadUInt16 ();
		ptcl		= br.ReadUInt16 ();
		br.Close ();
    }

	public ushort GetMark() {
		// Keeps only the top three bits; for example 0xE123 gives 0xE000.
		return  (ushort)((int)Mark & (int)0xE000);
	}

	public ushort GetSequenceNum() {
		// The XOR flips the top three bits and the shift drops the low five: 0xE123 becomes
		// 0x0123, and 0x0123 >> 5 is 9. When those top bits are not all set, the XOR turns them
		// on, so 0x0123 gives 0xE123 >> 5, which is 1801.
		int nSeq = ((int)Mark ^ (int)0xE000) >> 5;
		return (ushort)nSeq;
	}

	public ushort GetCheckSum() {
		return CheckSum;
	}

	public ushort GetPtcl() {
		return ptcl;
	}

	/////////////////////////////////////////////////////////////
	// Write
	/////////////////////////////////////////////////////////////
	public void WriteBegin( ref BinaryWriter bw ) {
		// Reserves the header with zero mark, checksum and size. Only ptcl is final here; WriteEnd
		// fills in the size once the body length is known.
		bw.Write ((ushort)0);
		bw.Write ((ushort)0);
		bw.Write ((ushort)0);
		bw.Write ( ptcl );
    }

	public void WriteEnd( ref BinaryWriter bw, ushort Length ) {
		// Rewinds to overwrite the first three header fields in place. ptcl at offset 6 keeps the
		// value WriteBegin wrote.
		bw.Seek( 0, SeekOrigin.Begin );
		bw.Write( (ushort)0 );
		bw.Write( (ushort)0 );
		bw.Write( (ushort)Length );
		// Leaves the stream position at the start after the header is updated.
		bw.Seek( 0, SeekOrigin.Begin );
	}

	/////////////////////////////////////////////////////////////
	// Process
	/////////////////////////////////////////////////////////////
	protected void Initialize_ANS( ref PACKET data ) {
		// Reading starts at offset 0 of the source packet's byteBuffer, and its protocol id is
		// copied onto this instance.
		ms = new MemoryStream (data.byteBuffer);
		br = new BinaryReader (ms);
		this.ptcl = data.ptcl;
	}

	/// <summary>
	/// Closes the reader first, then the stream that Initialize_ANS opened.
	/// </summary>
	protected void Release_ANS() {
		br.Close ();
		ms.Close ();
	}

	/////////////////////////////////////////////////////////////
	// Send 
	/////////////////////////////////////////////////////////////
	protected void Initialize_REQ() {
        // Each request gets a fresh growable stream. WriteBegin puts the 8-byte header at its
        // start, so body fields begin at offset 8.
        ms = new MemoryStream ();
        bw = new BinaryWriter (ms);

		WriteBegin ( ref bw );
	}

	protected void Release_REQ( ref NetServer pNetMgr ) {
		// With no server or no connection the method returns before WriteEnd, so nothing is sent
		// and the stream and writer are not closed.
		if (pNetMgr == null)
						return;
		if (!pNetMgr.IsConnected ()) {
            Util.Log("pNetMgr.Is not Connected, name :" + pNetMgr.m_strName + ", ptcl :" + ptcl);
            return;
		}

		// ms.Length includes the 8 header bytes, so a body of one int and one short gives a size
		// of 14.
		WriteEnd (ref bw, (ushort)ms.Length);
		pNetMgr.FlushSendBuffer ( ref ms, ref bw );

		// Both are closed after the flush, so this instance needs Initialize_REQ again before it
		// builds another request.
		bw.Close ();
		ms.Close ();

		Util.__Packet_Log (ptcl, true);
	}

    protected void GetData(out byte _data)
    {
        _data = br.ReadByte();
    }

    protected void GetData(out short _data)
    {
        _data = br.ReadInt16();
    }
    protected void GetData(out ushort _data)
    {
        // Reads the two bytes as a signed value and reinterprets them. Bytes FF FF read as -1 and
        // become 65535 under the default unchecked cast.
        _data = (ushort)br.ReadInt16();
    }
    protected void GetData(out uint _data)
    {
        // Same reinterpretation on four bytes: FF FF FF FF reads as -1 and becomes 4294967295.
        _data = (uint)br.ReadInt32();
    }

    protected void GetData(out long _data)
    {
        _data = br.ReadInt64();
    }

    protected void GetData(out int _data)
    {
        _data = br.ReadInt32();
    }

    protected void GetData(out string _data, int _size)
    {
        // _size counts characters at two bytes each, so a _size of 13 always consumes 26 bytes,
        // however short the text. NetUtil converts those bytes into the string.
        byte[] tmp = br.ReadBytes(_size * 2);
        _data = NetUtil.ByteArrayToStringUniCode(tmp);
    }

    protected void GetData(out bool _data)
    {
        _data = br.ReadBoolean();
    }

    protected void GetData(out double _data)
    {
        _data = br.ReadDouble();
    }

    /// <summary>
    /// Each composite reader creates the object and then fills its fields in exact wire order. The
    /// overload used for each field is chosen by that field's declared type, so changing a field's
    /// type changes how many bytes are consumed. This one uses the same four fields, in the same
    /// order, as SetData(ref BaseTileInfo).
    /// </summary>
    protected void GetData( out BaseTileInfo _data )
    {
        _data = new BaseTileInfo();
        GetData( out _data.m_Item_ID );
        GetData( out _data.m_sPosX );
        GetData( out _data.m_sPosY );
        GetData( out _data.m_byDir );
    }

    protected void GetData(out CFinishQuest _data)
    {
        _data = new CFinishQuest();
        // Using out on an array element needs the array to exist once the constructor has run;
        // otherwise this throws.
        GetData( out _data.m_iFinishQuestID[0] );
        GetData( out _data.m_iFinishQuestID[1] );
        GetData( out _data.m_iFinishQuestID[2] );
        GetData( out _data.m_iFinishQuestID[3] );
        GetData( out _data.m_iFinishQuestID[4] );
    }

    protected void GetData( out CIngQuest _data )
    {
        _data = new CIngQuest();
        GetData( out _data.m_iIngQuestID[0] );
        GetData( out _data.m_iIngQuestID[1] );
        GetData( out _data.m_iIngQuestID[2] );
        GetData( out _data.m_iIngQuestID[3] );
        GetData( out _data.m_iIngQuestID[4] );

        // Fields are grouped by kind rather than by quest: all five ids first, then all states,
        // counts and max counts, then the single repeat-quest entry.
        GetData( out _data.m_byQuestState[0] );
        GetData( out _data.m_byQuestState[1] );
        GetData( out _data.m_byQuestState[2] );
        GetData( out _data.m_byQuestState[3] );
        GetData( out _data.m_byQuestState[4] );

        GetData( out _data.m_sIngCount[0] );
        GetData( out _data.m_sIngCount[1] );
        GetData( out _data.m_sIngCount[2] );
        GetData( out _data.m_sIngCount[3] );
        GetData( out _data.m_sIngCount[4] );

        GetData( out _data.m_sMaxCount[0] );
        GetData( out _data.m_sMaxCount[1] );
        GetData( out _data.m_sMaxCount[2] );
        GetData( out _data.m_sMaxCount[3] );
        GetData( out _data.m_sMaxCount[4] );

        GetData( out _data.m_iRepeatIngQuestID );

        GetData( out _data.m_byRepeatQuestState );

        GetData( out _data.m_sRepeatIngCount );

        GetData( out _data.m_sRepeatMaxCount );
    }

    protected void GetData( out CSocial_LimitQuest _data )
    {
        _data = new CSocial_LimitQuest();

        GetData( out _data.m_iFriendKey );

        // The ID is a fixed 13-character field, so it takes 26 bytes on the wire.
        GetData( out _data.m_tstrFrindID, 13 );

        GetData( out _data.m_byPictureFlag );

        GetData( out _data.m_bySex );

        GetData( out _data.m_iIngQuestID[0] );
        GetData( out _data.m_iIngQuestID[1] );
        GetData( out _data.m_iIngQuestID[2] );
        GetData( out _data.m_iIngQuestID[3] );

        GetData( out _data.m_byQuestState[0] );
        GetData( out _data.m_byQuestState[1] );
        GetData( out _data.m_byQuestState[2] );
        GetData( out _data.m_byQuestState[3] );

        GetData( out _data.m_sIngCount[0] );
        GetData( out _data.m_sIngCount[1] );
        GetData( out _data.m_sIngCount[2] );
        GetData( out _data.m_sIngCount[3] );

        GetData( out _data.m_sMaxCount[0] );
        GetData( out _data.m_sMaxCount[1] );
        GetData( out _data.m_sMaxCount[2] );
        GetData( out _data.m_sMaxCount[3] );

        GetData( out _data.m_i64Quest_ActionTime );

        GetData(out _data.m_i64Quest_EndTime);
        GetData(out _data.m_i64Quest_NextTime);
    }

    protected void GetData(out CAlways_LimitQuest _data)
    {
        _data = new CAlways_LimitQuest();

        GetData( out _data.m_iIngQuestID[0] );
        GetData( out _data.m_iIngQuestID[1] );
        GetData( out _data.m_iIngQuestID[2] );
        GetData( out _data.m_iIngQuestID[3] );

        GetData( out _data.m_byQuestState[0] );
        GetData( out _data.m_byQuestState[1] );
        GetData( out _data.m_byQuestState[2] );
        GetData( out _data.m_byQuestState[3] );

        GetData( out _data.m_sIngCount[0] );
        GetData( out _data.m_sIngCount[1] );
        GetData( out _data.m_sIngCount[2] );
        GetData( out _data.m_sIngCount[3] );

        GetData( out _data.m_sMaxCount[0] );
        GetData( out _data.m_sMaxCount[1] );
        GetData( out _data.m_sMaxCount[2] );
        GetData( out _data.m_sMaxCount[3] );

        GetData( out _data.m_i64Quest_ActionTime );

        GetData(out _data.m_i64Quest_EndTime);
        GetData(out _data.m_i64Quest_NextTime);
    }

    /// <summary>
    /// Read-only layout; no SetData overload handles this type.
    /// </summary>
    protected void GetData( out CRoseRanking _data )
    {
        _data = new CRoseRanking();

        GetData( out _data.m_iRankNumber );

        GetData( out _data.m_iUserKey );

        GetData( out _data.m_szID, 13 );

        GetData( out _data.m_byPictureFlag );

        GetData( out _data.m_byShow_Picture_Flag );

        GetData( out _data.m_iRoseCount );
    }

    /// <summary>
    /// Same four fields in the same order as SetData(ref CUserIndex), so a written value reads back
    /// field for field.
    /// </summary>
    protected void GetData(out CUserIndex _data)
    {
        _data = new CUserIndex ();

        GetData( out _data.m_sGameDBID );
        GetData( out _data.m_sSubGameID );
        GetData( out _data.m_iSubGameUID );
        GetData( out _data.m_UKey );
    }

    /// <summary>
    /// Eight flags, in the order SetData(ref COptionFlag) writes them.
    /// </summary>
    protected void GetData( out COptionFlag _data )
    {
        _data = new COptionFlag();
        GetData( out _data.m_byCoop_Request );
        GetData( out _data.m_byCoop_Reward );
        GetData( out _data.m_byMepa_Request );
        GetData( out _data.m_byNew_Gift );
        GetData( out _data.m_byNew_Msg );
        GetData( out _data.m_byAdd_Me );
        GetData( out _data.m_byGameConnect );
        GetData( out _data.m_byShow_Picture_Flag );
    }

    protected void GetData( out CGuestBook _data )
    {
        _data = new CGuestBook();
        GetData( out _data.iGuestBook_Key );
        GetData( out _data.iSendUserKey );
        GetData( out _data.szID, 13 );
        GetData( out _data.byPictureFlag );
        // The message is a fixed 40 characters (80 bytes) and sits between the ID and the secret
        // flag.
        GetData( out _data.szMessage, 40 );
        GetData( out _data.byIsSecret );
        GetData( out _data.byShow_Picture_Flag );
        GetData( out _data.i64SendTime );
        GetData( out _data.byLevel );
    }

    protected void GetData( out CFreeBoard _data )
    {
        _data = new CFreeBoard();
        GetData( out _data.iCommentKey );
        GetData( out _data.iUser_Key );
        GetData( out _data.szID, 13  );
        GetData( out _data.byPictureFlag );
        // Here the message is 50 characters (100 bytes) and comes before the comment time, unlike
        // the field order in CGuestBook.
        GetData( out _data.szMessage, 50 );
        GetData( out _data.i64CommentTime );
        GetData( out _data.byShow_Picture_Flag );
        GetData( out _data.byLevel );
    }

    protected void GetData( out CFriendRoseRank _data )
    {
        _data = new CFriendRoseRank();
        GetData( out _data.m_iFriend_UserKey );
        GetData( out _data.m_szFriendID, 13 );
        GetData( out _data.m_byFriendState );
        GetData( out _data.m_byLevel );
        GetData( out _data.m_iRoseCount );
        GetData( out _data.m_byPictureFlag );
        GetData( out _data.byShow_Picture_Flag );
    }
    // Write 
    protected void SetData(ref byte _data)
    {
        // Each primitive writer appends through bw in little-endian order, so fields land on the
        // wire in the order the calls are made.
        bw.Write(_data);
    }
    
    protected void SetData(ref ushort _data)
    {
        bw.Write(_data);
    }   
    
    protected void SetData(ref short _data)
    {
        bw.Write(_data);
    }
    
    protected void SetData(ref uint _data)
    {
        bw.Write(_data);
    }

    protected void SetData(ref int _data)
    {
        bw.Write(_data);
    }

    protected void SetData(ref long _data)
    {
        bw.Write(_data);
    }

    /// <summary>
    /// Passes nCharCount itself, not nCharCount * 2, and uses a different NetUtil converter than
    /// SetData(ref string, int). The two can therefore produce different byte lengths for the same
    /// count.
    /// </summary>
    protected void SetData_Test(ref string _data, int nCharCount)
    {
        if (Util.IsLoging)
        {
            Util.Log("SetData_Test : " + _data + " //nCharCount : " + nCharCount);
        }
        byte[] tmp = NetUtil.StringToByteArray(_data, nCharCount);
        bw.Write(tmp);
    }

    protected void SetData(ref string _data, int nCharCount)
    {
        // The length passed is twice the character count, matching the two bytes per character
        // that GetData(out string, int) consumes; 13 characters become 26 bytes.
        byte[] tmp = NetUtil.StringToByteArrayUniCode(_data, nCharCount * 2);
        bw.Write(tmp);
    }

    protected void SetData(ref float _data)
    {
        bw.Write(_data);
    }

    protected void SetData(ref double _data)
    {
        bw.Write(_data);
    }
    protected void SetData(ref CUserIndex _data)
    {
        SetData( ref _data.m_sGameDBID );
        SetData( ref _data.m_sSubGameID );
        SetData( ref _data.m_iSubGameUID );
        SetData( ref _data.m_UKey );
    }

    protected void SetData(ref CSocial_LimitQuest _data)
    {
        // Writes fewer fields than GetData(out CSocial_LimitQuest) reads: there is no ID string
        // and no picture flag, so this type's send and receive layouts differ.
        SetData( ref _data.m_iFriendKey );

        SetData( ref _data.m_bySex );

        SetData( ref _data.m_iIngQuestID[0] );
        SetData( ref _data.m_iIngQuestID[1] );
        SetData( ref _data.m_iIngQuestID[2] );
        SetData( ref _data.m_iIngQuestID[3] );

        SetData( ref _data.m_byQuestState[0] );
        SetData( ref _data.m_byQuestState[1] );
        SetData( ref _data.m_byQuestState[2] );
        SetData( ref _data.m_byQuestState[3] );

        SetData( ref _data.m_sIngCount[0] );
        SetData( ref _data.m_sIngCount[1] );
        SetData( ref _data.m_sIngCount[2] );
        SetData( ref _data.m_sIngCount[3] );

        SetData( ref _data.m_sMaxCount[0] );
        SetData( ref _data.m_sMaxCount[1] );
        SetData( ref _data.m_sMaxCount[2] );
        SetData( ref _data.m_sMaxCount[3] );

        SetData( ref _data.m_i64Quest_ActionTime );

        SetData( ref _data.m_i64Quest_EndTime );
        SetData( ref _data.m_i64Quest_NextTime );
    }

    protected void SetData(ref CAlways_LimitQuest _data)
    {
        SetData( ref _data.m_iIngQuestID[0] );
        SetData( ref _data.m_iIngQuestID[1] );
        SetData( ref _data.m_iIngQuestID[2] );
        SetData( ref _data.m_iIngQuestID[3] );

        SetData( ref _data.m_byQuestState[0] );
        SetData( ref _data.m_byQuestState[1] );
        SetData( ref _data.m_byQuestState[2] );
        SetData( ref _data.m_byQuestState[3] );

        SetData( ref _data.m_sIngCount[0] );
        SetData( ref _data.m_sIngCount[1] );
        SetData( ref _data.m_sIngCount[2] );
        SetData( ref _data.m_sIngCount[3] );

        SetData( ref _data.m_sMaxCount[0] );
        SetData( ref _data.m_sMaxCount[1] );
        SetData( ref _data.m_sMaxCount[2] );
        SetData( ref _data.m_sMaxCount[3] );

        // Only the action time is written here, while GetData(out CAlways_LimitQuest) also reads
        // the end and next times.
        SetData( ref _data.m_i64Quest_ActionTime );
    }
    protected void SetData( ref BaseTileInfo _data )
    {
        SetData( ref _data.m_Item_ID );
        SetData( ref _data.m_sPosX );
        SetData( ref _data.m_sPosY );
        SetData( ref _data.m_byDir );
    }

    protected void SetData( ref COptionFlag _data )
    {
        SetData( ref _data.m_byCoop_Request );
        SetData( ref _data.m_byCoop_Reward );
        SetData( ref _data.m_byMepa_Request );
        SetData( ref _data.m_byNew_Gift );
        SetData( ref _data.m_byNew_Msg );
        SetData( ref _data.m_byAdd_Me );
        SetData( ref _data.m_byGameConnect );
        SetData( ref _data.m_byShow_Picture_Flag );
    }

    protected void SetData( ref CLog_LspPayment _data )
    {
        // Field values are logged only when Util.IsLoging is set; the serialisation below runs
        // either way.
        if (Util.IsLoging)
        {
            Util.Log("_data.iUkey : " + _data.iUkey);
            Util.Log("_data.byMarket_Type : " + _data.byMarket_Type);
            Util.Log("_data.sCurrency_Num : " + _data.sCurrency_Num);
            Util.Log("_data.pTransationCode : " + _data.pTransationCode);
            Util.Log("_data.iItemID : " + _data.iItemID);
            Util.Log("_data.iItemCount : " + _data.iItemCount);
            Util.Log("_data.fAmount : " + _data.fAmount);
            Util.Log("_data.tchPhone_Number : " + _data.tchPhone_Number);
            Util.Log("_data.tchPhone_Model : " + _data.tchPhone_Model);
            Util.Log("_data.tchApp_Ver : " + _data.tchApp_Ver);
        }
        SetData( ref _data.iUkey );
        SetData( ref _data.byMarket_Type );
        SetData( ref _data.sCurrency_Num );
        // Transaction code, phone number, phone model and app version are fixed-width fields of
        // 128, 64, 30 and 10 characters, so NetUtil is asked for 256, 128, 60 and 20 bytes.
        SetData( ref _data.pTransationCode, 128 );
        SetData( ref _data.iItemID );
        SetData( ref _data.iItemCount );
        SetData( ref _data.fAmount );
        SetData( ref _data.tchPhone_Number, 64 );
        SetData( ref _data.tchPhone_Model, 30 );
        SetData( ref _data.tchApp_Ver, 10 );
    }

    // Process & Send
    public virtual void Process(){}
    /// <summary>
    /// Both hooks are empty in this class; a subclass gives them behaviour by overriding them.
    /// </summary>
    public virtual void Send(){}
}
