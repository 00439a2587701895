// A plain stand-in for the game server, in process and synchronous. It is no payout engine: its only rule pays a straight bet on the result 36 times its stake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace GameServerStandIn
{
    public class GameServer
    {
        private static readonly Dictionary<string, GameServer> running = new Dictionary<string, GameServer>();
        private static long lastHandId;

        private readonly object gate = new object();
        private readonly List<SmartFox> clients = new List<SmartFox>();
        private readonly Dictionary<string, double> balances = new Dictionary<string, double>();
        private readonly Dictionary<string, SFSRoom> rooms = new Dictionary<string, SFSRoom>();
        private readonly Dictionary<string, SFSObject> lastMD = new Dictionary<string, SFSObject>();
        private int lastUserId;
        private int lastRoomId;

        public GameServer(string host, int port)
        {
            Host = host;
            Port = port;
            StartingBalance = 10000;
            Random = new Random();
            Received = new List<(string User, string Cmd)>();
        }

        public string Host { get; private set; }
        public int Port { get; private set; }

        // Given to a user name the first time it is seen.
        public double StartingBalance { get; set; }
        public Random Random { get; set; }

        // Every extension command taken from a logged-in client, in order.
        public List<(string User, string Cmd)> Received { get; private set; }

        public void Start()
        {
            lock (running)
            {
                string key = Address(Host, Port);
                if (running.ContainsKey(key)) throw new InvalidOperationException("A game server already runs at " + key);
                running[key] = this;
            }
        }

        // Unregisters the address and cuts every client still connected.
        public void Stop()
        {
            lock (running)
            {
                GameServer current;
                string key = Address(Host, Port);
                if (running.TryGetValue(key, out current) && current == this) running.Remove(key);
            }
            foreach (SmartFox client in TakeClients(null)) client.Cut("unknown");
        }

        // The user's balance; a name not seen yet has the starting balance.
        public double Balance(string userName)
        {
            lock (gate) return BalanceOf(userName);
        }

        // Adds chips to the user and tells the user's clients with "refreshChips".
        public void TopUp(string userName, double amount)
        {
            lock (gate)
            {
                double balance = BalanceOf(userName) + amount;
                balances[userName] = balance;
                foreach (SmartFox client in clients)
                {
                    if (NameOf(client) != userName) continue;
                    SFSObject answer = new SFSObject();
                    answer.PutDouble("refreshAmount", amount);
                    answer.PutDouble("realchips", balance);
                    Answer(client, "refreshChips", answer);
                }
            }
        }

        // Cuts the user's clients off: they stop being connected and get CONNECTION_LOST. False if none was connected.
        public bool DropConnection(string userName)
        {
            List<SmartFox> cut = TakeClients(userName);
            foreach (SmartFox client in cut) client.Cut("unknown");
            return cut.Count > 0;
        }

        // A copy of the last "MD" parameters received for the room, or null.
        public SFSObject LastMD(string roomName)
        {
            lock (gate)
            {
                SFSObject md;
                return lastMD.TryGetValue(roomName, out md) ? md.DeepCopy() : null;
            }
        }

        internal static GameServer Find(string host, int port)
        {
            lock (running)
            {
                GameServer server;
                return running.TryGetValue(Address(host, port), out server) ? server : null;
            }
        }

        internal void Attach(SmartFox client)
        {
            lock (gate) clients.Add(client);
        }

        internal void Detach(SmartFox client)
        {
            lock (gate) clients.Remove(client);
        }

        internal void OnLogin(SmartFox client, string userName, SFSObject parameters)
        {
            lock (gate)
            {
                if (string.IsNullOrEmpty(userName))
                {
                    Hashtable error = new Hashtable();
                    error["errorMessage"] = "The user name is empty";
                    client.Enqueue(SFSEvent.LOGIN_ERROR, error);
                    return;
                }
                double balance = BalanceOf(userName);
                balances[userName] = balance;
                SFSUser user = new SFSUser(++lastUserId, userName);
                client.MySelf = user;
                client.LastJoinedRoom = null;
                SFSObject data = new SFSObject();
                data.PutDouble("realchips", balance);
                Hashtable args = new Hashtable();
                args["user"] = user;
                args["data"] = data;
                client.Enqueue(SFSEvent.LOGIN, args);
            }
        }

        internal void OnJoinRoom(SmartFox client, string roomName)
        {
            lock (gate)
            {
                string problem = client.MySelf == null ? "Not logged in" : string.IsNullOrEmpty(roomName) ? "The room name is empty" : null;
                if (problem != null)
                {
                    Hashtable error = new Hashtable();
                    error["errorMessage"] = problem;
                    client.Enqueue(SFSEvent.ROOM_JOIN_ERROR, error);
                    return;
                }
                SFSRoom room;
                if (!rooms.TryGetValue(roomName, out room)) rooms[roomName] = room = new SFSRoom(++lastRoomId, roomName);
                client.LastJoinedRoom = room;
                Hashtable args = new Hashtable();
                args["room"] = room;
                client.Enqueue(SFSEvent.ROOM_JOIN, args);
            }
        }

        internal void OnExtension(SmartFox client, string cmd, SFSObject parameters, Room room)
        {
            lock (gate)
            {
                string user = NameOf(client);
                if (user == null) return;
                Received.Add((user, cmd));
                switch (cmd)
                {
                    case "MD":
                        Room target = room ?? client.LastJoinedRoom;
                        if (target != null) PlayRound(client, user, target.Name, parameters);
                        break;
                    case "getchips":
                        SFSObject answer = new SFSObject();
                        answer.PutDouble("realchips", BalanceOf(user));
                        Answer(client, "getchips", answer);
                        break;
                }
            }
        }

        // Draws a result for the room's game, takes the stakes, pays straight bets on the result and answers "MR".
        private void PlayRound(SmartFox client, string user, string roomName, SFSObject parameters)
        {
            lastMD[roomName] = parameters;
            SFSObject answer = new SFSObject();
            string result;
            if (roomName == "DoubleChanceTimer")
            {
                string outer = Random.Next(10).ToString(CultureInfo.InvariantCulture);
                string inner = Random.Next(10).ToString(CultureInfo.InvariantCulture);
                answer.PutUtfString("outerwheelresult", outer);
                answer.PutUtfString("innerwheelresult", inner);
                answer.PutUtfString("comment", "Outer " + outer + ", inner " + inner);
                result = outer + inner;
            }
            else if (roomName == "SpecialRoulette12Timer")
            {
                result = Draw(12);
                answer.PutUtfString("wheelresult", result);
            }
            else
            {
                int top = roomName.StartsWith("SpecialAmRoulette18", StringComparison.Ordinal) ? 19
                        : roomName.StartsWith("SpecialAmRoulette", StringComparison.Ordinal) ? 37
                        : 36;
                result = Draw(top);
                answer.PutUtfString("result", result);
            }

            ISFSArray bets = parameters.ContainsKey("MDOS") ? parameters.GetSFSArray("MDOS") : null;
            double stakes = 0, win = 0;
            int count = 0;
            for (int i = 0; bets != null && i < bets.Size(); i++)
            {
                ISFSObject bet = bets.GetSFSObject(i);
                if (bet == null || !bet.ContainsKey("betAmount")) continue;
                double stake = bet.GetDouble("betAmount");
                stakes += stake;
                count++;
                bool straight = bet.ContainsKey("betType") && bet.GetInt("betType") == 1;
                if (straight && bet.GetUtfString("betPosition") == result) win += 36 * stake;
            }

            double balance = BalanceOf(user) - stakes + win;
            balances[user] = balance;
            answer.PutUtfString("winamount", Text(win));
            answer.PutUtfString("realchips", Text(balance));
            answer.PutUtfString("handid", count > 0 ? Interlocked.Increment(ref lastHandId).ToString(CultureInfo.InvariantCulture) : "0");
            Answer(client, "MR", answer);
        }

        private string Draw(int top)
        {
            return Random.Next(top + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static void Answer(SmartFox client, string cmd, SFSObject parameters)
        {
            Hashtable args = new Hashtable();
            args["cmd"] = cmd;
            args["params"] = parameters;
            client.Enqueue(SFSEvent.EXTENSION_RESPONSE, args);
        }

        private double BalanceOf(string userName)
        {
            double balance;
            return balances.TryGetValue(userName, out balance) ? balance : StartingBalance;
        }

        private List<SmartFox> TakeClients(string userName)
        {
            lock (gate)
            {
                List<SmartFox> taken = clients.FindAll(c => userName == null || NameOf(c) == userName);
                foreach (SmartFox client in taken) clients.Remove(client);
                return taken;
            }
        }

        private static string NameOf(SmartFox client)
        {
            return client.MySelf == null ? null : client.MySelf.Name;
        }

        private static string Text(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        // "localhost", "127.0.0.1" and "::1" name the same machine.
        private static string Address(string host, int port)
        {
            string h = (host ?? "").Trim().ToLowerInvariant();
            if (h == "localhost" || h == "::1" || h == "[::1]") h = "127.0.0.1";
            return h + ":" + port;
        }
    }
}
