// The namespaces of outside libraries that the game's files name in `using` lines only (a JSON parser,
// a CSV reader, a protocol library); nothing in them is called.
namespace MiniJSON { internal static class _ { } }
namespace AccessCSV { internal static class _ { } }
namespace Protocol { internal static class _ { } }
