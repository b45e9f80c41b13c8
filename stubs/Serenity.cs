// Stand-in for Serenity.ComponentModel (not served here): the records name the namespace and call nothing in it.
namespace Serenity.ComponentModel { }
