/*
 * Gives a named list type for ShortMessage items, inheriting all List behavior and adding nothing.
 */
namespace BLLMelveto;

using System.Collections.Generic;

public class ShortMessageCollection :List<ShortMessage>
{

    public ShortMessageCollection():base()
    {

    }
}
