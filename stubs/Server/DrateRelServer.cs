// The DrateRel stand-in: the publisher's purchase counter. Header: ushort size (whole message),
// ushort command; CS_CONNECT 8 {int userKey} -> SC_CONNECT_RESULT 9 {byte result 0 = accepted};
// CS_BUY_ITEM_REQ_V4 12 {int userKey, int shopCode} -> SC_BUY_ITEM_REQ_V4 13 {byte result, int shopCode}.
// It counts the purchases per shop code.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed class DrateRelServer : FrameService
	{
		public static readonly Dictionary<int, int> PurchaseCount = new Dictionary<int, int>();

		public DrateRelServer() : base("DrateRel", 4, 0, 2) { }

		static byte[] Frame(int cmd, byte[] body)
		{
			byte[] f = new byte[4 + body.Length];
			BitConverter.GetBytes((ushort)f.Length).CopyTo(f, 0);
			BitConverter.GetBytes((ushort)cmd).CopyTo(f, 2);
			body.CopyTo(f, 4);
			return f;
		}

		protected override void Handle(Client c, int cmd, BodyReader r)
		{
			switch (cmd)
			{
				case 8:
					Log.Write("DrateRel: connect from user " + r.Int());
					c.Send(Frame(9, new byte[] { 0 }));
					break;
				case 12:
					int user = r.Int(), shop = r.Int();
					int count;
					lock (PurchaseCount)
					{
						PurchaseCount.TryGetValue(shop, out count);
						PurchaseCount[shop] = ++count;
					}
					Log.Write("DrateRel: purchase of shop code " + shop + " by user " + user + " (count " + count + ")");
					byte[] body = new byte[5];
					BitConverter.GetBytes(shop).CopyTo(body, 1);
					c.Send(Frame(13, body));
					break;
				default:
					Log.Write("DrateRel: unknown command " + cmd);
					break;
			}
		}
	}
}
