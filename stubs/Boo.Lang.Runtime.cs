// Stand-in for the Boo.Lang.Runtime namespace that src/cameravelocity.cs imports; nothing in it is
// called, so the namespace is empty.
namespace Boo.Lang.Runtime { }
