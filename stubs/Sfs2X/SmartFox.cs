// A small replacement of the SmartFox client API: the client, which talks to the in-process game server stand-in.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using GameServerStandIn;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly object gate = new object();
        private readonly List<BaseEvent> queue = new List<BaseEvent>();
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners =
            new Dictionary<string, List<EventListenerDelegate>>();
        private GameServer server;

        public SmartFox() { }

        public bool IsConnected { get { lock (gate) return server != null; } }
        public Room LastJoinedRoom { get; internal set; }
        public User MySelf { get; internal set; }

        // Adding the same delegate twice for a type keeps one copy.
        public void AddEventListener(string type, EventListenerDelegate listener)
        {
            lock (gate)
            {
                List<EventListenerDelegate> list;
                if (!listeners.TryGetValue(type, out list)) listeners[type] = list = new List<EventListenerDelegate>();
                if (!list.Contains(listener)) list.Add(listener);
            }
        }

        public void RemoveEventListener(string type, EventListenerDelegate listener)
        {
            lock (gate)
            {
                List<EventListenerDelegate> list;
                if (listeners.TryGetValue(type, out list)) list.Remove(listener);
            }
        }

        // Looks for a game server stand-in started at host:port; the outcome comes as a CONNECTION event.
        public void Connect(string host, int port)
        {
            if (IsConnected) return;
            GameServer found = GameServer.Find(host, port);
            Hashtable args = new Hashtable();
            args["success"] = found != null;
            if (found == null)
            {
                args["errorMessage"] = "No game server at " + host + ":" + port;
            }
            else
            {
                lock (gate) server = found;
                found.Attach(this);
            }
            Enqueue(SFSEvent.CONNECTION, args);
        }

        // Closes the connection; as in a real client this queues CONNECTION_LOST with reason "manual".
        public void Disconnect()
        {
            GameServer current;
            lock (gate) current = server;
            if (current == null) return;
            current.Detach(this);
            Cut("manual");
        }

        // The payload is copied at this moment; later changes to it do not reach the server.
        public void Send(IRequest request)
        {
            GameServer current;
            lock (gate) current = server;
            if (current == null || request == null) return;

            ExtensionRequest ext = request as ExtensionRequest;
            if (ext != null)
            {
                current.OnExtension(this, ext.Command, Snapshot(ext.Parameters), ext.TargetRoom);
                return;
            }
            LoginRequest login = request as LoginRequest;
            if (login != null)
            {
                current.OnLogin(this, login.UserName, Snapshot(login.Parameters));
                return;
            }
            JoinRoomRequest join = request as JoinRoomRequest;
            if (join != null)
            {
                current.OnJoinRoom(this, join.RoomName);
                return;
            }
            if (request is LeaveRoomRequest) LastJoinedRoom = null;
        }

        // Delivers the events queued so far, in order, to the listeners of their type. Events queued
        // while this runs wait for the next call. If a listener throws, the others still get their
        // events, and the first exception is thrown again at the end.
        public void ProcessEvents()
        {
            List<BaseEvent> batch;
            lock (gate)
            {
                batch = new List<BaseEvent>(queue);
                queue.Clear();
            }
            ExceptionDispatchInfo first = null;
            foreach (BaseEvent evt in batch)
            {
                List<EventListenerDelegate> targets;
                lock (gate)
                {
                    List<EventListenerDelegate> list;
                    if (!listeners.TryGetValue(evt.Type, out list)) continue;
                    targets = new List<EventListenerDelegate>(list);
                }
                foreach (EventListenerDelegate target in targets)
                {
                    try { target(evt); }
                    catch (System.Exception e) { if (first == null) first = ExceptionDispatchInfo.Capture(e); }
                }
            }
            if (first != null) first.Throw();
        }

        internal void Enqueue(string type, Hashtable args)
        {
            lock (gate) queue.Add(new SFSEvent(type, args));
        }

        // The connection is gone: forget the server, the user and the room, and queue CONNECTION_LOST.
        internal void Cut(string reason)
        {
            lock (gate) server = null;
            LastJoinedRoom = null;
            MySelf = null;
            Hashtable args = new Hashtable();
            args["reason"] = reason;
            Enqueue(SFSEvent.CONNECTION_LOST, args);
        }

        private static SFSObject Snapshot(ISFSObject payload)
        {
            SFSObject obj = payload as SFSObject;
            return obj != null ? obj.DeepCopy() : new SFSObject();
        }
    }
}
