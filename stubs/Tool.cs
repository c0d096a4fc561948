// A stand-in for the diagram engine, which is not rebuilt: an editing tool of a document model.
using Aphalina.Diagrams.UI;

namespace Aphalina.Core;

/// <summary>One tool of a document model; at most one of them is active at a time.</summary>
public class Tool(DocumentModel model, string name)
{
    public string Name => name;

    /// <summary>Activating a tool deactivates the others; deactivating the active one goes back to the default tool.</summary>
    public bool IsActive
    {
        get => model.Tool == this;
        set
        {
            if (value)
            {
                model.Tool = this;
            }
            else if (IsActive)
            {
                model.Tool = model.DefaultTool;
            }
        }
    }
}
