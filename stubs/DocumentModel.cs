// A stand-in for the diagram engine, which is not rebuilt: the editing model of one document, with its
// tools, its undo/redo history of page edits and its view's zoom. It renders nothing.
using System.ComponentModel;
using Aphalina.Core;
using Aphalina.Drawing;

namespace Aphalina.Diagrams.UI;

public class DocumentModel : INotifyPropertyChanged
{
    private readonly Stack<Command> undoStack = new();
    private readonly Stack<Command> redoStack = new();
    private Tool tool;

    public DocumentModel(Document document)
    {
        Document = document;
        DefaultTool = new Tool(this, "Select");
        RecognizeTool = new Tool(this, "Draw and recognize");
        FreeHandTool = new Tool(this, "Freehand");
        ShapeTool = new Tool(this, "Shape");
        PanTool = new Tool(this, "Pan");
        ZoomTool = new Tool(this, "Zoom");
        RectangleTool = new Tool(this, "Rectangle");
        EllipseTool = new Tool(this, "Ellipse");
        LineTool = new Tool(this, "Line");
        tool = DefaultTool;
    }

    public Document Document { get; }
    public ViewModel ViewModel { get; } = new();

    public Tool DefaultTool { get; }
    public Tool RecognizeTool { get; }
    public Tool FreeHandTool { get; }
    public Tool ShapeTool { get; }
    public Tool PanTool { get; }
    public Tool ZoomTool { get; }
    public Tool RectangleTool { get; }
    public Tool EllipseTool { get; }
    public Tool LineTool { get; }

    /// <summary>The active tool.</summary>
    public Tool Tool
    {
        get => tool;
        set
        {
            if (value != tool)
            {
                tool = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Tool)));
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>Raised whenever the history changes: an edit, an undo or a redo.</summary>
    public event EventHandler? CommandsUpdated;

    /// <summary>Applies an edit and records it for undo; a new edit clears what could be redone.</summary>
    public void Execute(Action redo, Action undo)
    {
        redo();
        undoStack.Push(new Command(redo, undo));
        redoStack.Clear();
        CommandsUpdated?.Invoke(this, EventArgs.Empty);
    }

    public bool UndoIsEnabled() => undoStack.Count > 0;

    public bool RedoIsEnabled() => redoStack.Count > 0;

    public void Undo() => Move(undoStack, redoStack, command => command.Undo());

    public void Redo() => Move(redoStack, undoStack, command => command.Redo());

    private void Move(Stack<Command> from, Stack<Command> to, Action<Command> apply)
    {
        if (from.TryPop(out var command))
        {
            apply(command);
            to.Push(command);
            CommandsUpdated?.Invoke(this, EventArgs.Empty);
        }
    }

    public void ZoomToActual() => ViewModel.ZoomTo(1);

    private record Command(Action Redo, Action Undo);
}

/// <summary>The view of a document: its scale and scroll offset.</summary>
public class ViewModel
{
    public Zoom Zoom { get; } = new();
    public Vector2D Offset { get; private set; }

    /// <summary>Raised when the view's scale or scroll offset changes.</summary>
    public event EventHandler? UpdateScrollBars;

    public void ZoomTo(double scale)
    {
        Zoom.Scale = scale;
        UpdateScrollBars?.Invoke(this, EventArgs.Empty);
    }

    public void ScrollBy(Vector2D delta)
    {
        Offset = new Vector2D(Offset.X + delta.X, Offset.Y + delta.Y);
        UpdateScrollBars?.Invoke(this, EventArgs.Empty);
    }
}

public class Zoom
{
    public double Scale { get; set; } = 1;
}
