using System.ComponentModel;
using Aphalina.Diagrams.UI;

namespace BlazorAppWasm2;

/// <summary>
/// The app's shared state, registered once in DI: the main model with the current document.
/// </summary>
public class DemoEnvironment
{
    public MainModel MainModel { get; } = new();
}

public class MainModel : INotifyPropertyChanged
{
    private DocumentModel? documentModel;

    /// <summary>The current document; setting another instance raises PropertyChanged.</summary>
    public DocumentModel? DocumentModel
    {
        get => documentModel;
        set
        {
            if (value != documentModel)
            {
                documentModel = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DocumentModel)));
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}
