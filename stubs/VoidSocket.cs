// Stand-in for the VoidSocket library, whose namespace three screens import; nothing from it is called.
namespace VoidSocket { }
