// A stand-in for the diagram engine, which is not rebuilt: markup helpers of its Blazor controls.
namespace Aphalina.Drawing.Blazor;

public static class MarkupHelpers
{
    /// <summary>Picks a class list by a condition.</summary>
    public static string Then(bool condition, string whenTrue, string whenFalse = "") => condition ? whenTrue : whenFalse;
}
