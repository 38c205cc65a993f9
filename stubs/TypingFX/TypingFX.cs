// Stand-in for the TypingFX text effect (src/ only imports its namespace).
namespace TypingFX
{
    public static class TypingFXText { }
}
