/*
 * Declares an empty public class in BLLMelveto, with no fields, properties or methods.
 */
namespace BLLMelveto;

public class ShortMessage
{
}
