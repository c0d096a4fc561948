/*
 * Renders one menu row with an optional icon and a text label. A click awaits OnClickButton and
 * then closes the enclosing dropdown, reached through the cascaded Parent.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorAppWasm2.Controls;

public class ToolbarDropdownItem : ComponentBase
{
    [Parameter]
    public string IconName { get; set; } = "";
    [Parameter]
    public string Text { get; set; } = "";

    [Parameter]
    public EventCallback OnClickButton { get; set; }

    /// <summary>
    /// This is null when the item is rendered outside a dropdown, in which case a click only runs
    /// the callback.
    /// </summary>
    [CascadingParameter]
    public ToolbarDropdownButton? Parent { get; set; }
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    private async Task Click()
    {
        // Awaiting first lets the action finish before the menu, and this item with it, is
        // removed.
        await OnClickButton.InvokeAsync();
        Parent?.Close();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
        builder.AddAttribute(2, "href", "#");
        builder.AddAttribute(3, "class", "flex items-center text-gray-50 text-left hover:bg-gray-700 active:bg-black active:text-blue-500  px-4 py-2 text-sm");
        builder.AddAttribute(4, "role", "menuitem");
        builder.AddAttribute(5, "tabindex", "-1");
        // An empty or whitespace IconName leaves out the icon span, keeping only the label.
        if (!string.IsNullOrWhiteSpace(IconName))
        {
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "icon icon-" + IconName);
            builder.CloseElement();
        }
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "ml-2");
        builder.AddContent(10, Text);
        builder.CloseElement();
        builder.CloseElement();
    }
}
