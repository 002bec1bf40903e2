// Messages: the notice to all users (an admin's tool sends it; every player in the game gets it).
namespace StandInServer
{
	public sealed partial class GameServer
	{
		/// <summary>The notice goes to every connection that has joined a user, the sender's too.</summary>
		void CM_NOTICE_SEND_ALLUSER(Client c, BodyReader r)
		{
			r.UserIndex();
			string nick = r.Str(13), message = r.Str(121);
			BodyWriter w = new BodyWriter().Byte(SUCCESS).Str(nick, 13).Str(message, 121);
			int sent = 0;
			foreach (Client to in Clients())
				if (to.User != null) { Answer(to, PROTOCOL.MC_NOTICE_SEND_ALLUSER, w); sent++; }
			Log.Write("notice from " + nick + " to " + sent + " users: " + message);
		}
	}
}
