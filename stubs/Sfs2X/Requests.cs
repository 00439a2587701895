// A small replacement of the SmartFox client API: the requests a client sends.
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public interface IRequest { }

    public class ExtensionRequest : IRequest
    {
        public ExtensionRequest(string cmd, ISFSObject parameters) : this(cmd, parameters, null) { }

        public ExtensionRequest(string cmd, ISFSObject parameters, Room room)
        {
            Command = cmd;
            Parameters = parameters;
            TargetRoom = room;
        }

        internal string Command { get; private set; }
        internal ISFSObject Parameters { get; private set; }
        internal Room TargetRoom { get; private set; }
    }

    // Leaves the room the client joined last.
    public class LeaveRoomRequest : IRequest { }

    public class LoginRequest : IRequest
    {
        public LoginRequest(string userName, string password, string zoneName) : this(userName, password, zoneName, null) { }

        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            UserName = userName;
            Password = password;
            ZoneName = zoneName;
            Parameters = parameters;
        }

        internal string UserName { get; private set; }
        internal string Password { get; private set; }
        internal string ZoneName { get; private set; }
        internal ISFSObject Parameters { get; private set; }
    }

    public class JoinRoomRequest : IRequest
    {
        public JoinRoomRequest(string roomName) { RoomName = roomName; }

        internal string RoomName { get; private set; }
    }
}
