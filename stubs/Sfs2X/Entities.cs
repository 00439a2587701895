// A small replacement of the SmartFox client API: the room and user entities.
namespace Sfs2X.Entities
{
    public interface Room
    {
        int Id { get; }
        string Name { get; }
    }

    public interface User
    {
        int Id { get; }
        string Name { get; }
    }

    public class SFSRoom : Room
    {
        public SFSRoom(int id, string name) { Id = id; Name = name; }
        public int Id { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return "Room " + Name + " (" + Id + ")"; }
    }

    public class SFSUser : User
    {
        public SFSUser(int id, string name) { Id = id; Name = name; }
        public int Id { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return "User " + Name + " (" + Id + ")"; }
    }
}
