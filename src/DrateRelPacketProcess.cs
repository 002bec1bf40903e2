/// <summary>
/// Picks a packet wrapper by the received packet's command number and builds the matching type from
/// it; any other command builds nothing.
/// </summary>
public static class DrateRelPacketProcess
{
    public static void execute(ref DRATEREL_PACKET _receivedPacket)
    {
        DRATEREL_PACKET _packet = null;

        if ( _receivedPacket.sCommand == (int)DrateRelProtocol.eCOMMAND._PG_SC_CONNECT_RESULT_9 )
            _packet = new PK_PG_SC_CONNECT_RESULT(ref _receivedPacket);
        else if ( _receivedPacket.sCommand == (int)DrateRelProtocol.eCOMMAND._PG_SC_BUY_ITEM_REQ_V4_13 )
            _packet = new PK_PG_SC_BUY_ITEM_REQ_V4(ref _receivedPacket);
    }
}
