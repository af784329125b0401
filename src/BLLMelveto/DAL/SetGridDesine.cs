/*
 * Declares an internal class with no members, visible only inside this assembly.
 */
namespace BLLMelveto.DAL;

    using System.Windows.Forms;

    

    internal class SetGridDesine
    {

    }
