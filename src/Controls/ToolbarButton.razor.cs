/*
 * Renders one 40px square icon button whose colours follow IsChecked and IsEnabled, and forwards
 * clicks to the OnClick parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static Aphalina.Drawing.Blazor.MarkupHelpers;


namespace BlazorAppWasm2.Controls;

public class ToolbarButton : ComponentBase
{

    private string Css =>
        $"focus:outline-none {Then(IsChecked, "text-yellow-500", "text-gray-50")} disabled:text-gray-500 {Then(IsEnabled, "hover:bg-gray-700 active:bg-black active:text-blue-500")} transition";

    [Parameter]
    public string IconName { get; set; }="";

    [Parameter]
    public EventCallback<MouseEventArgs> OnClick { get; set; }

    [Parameter]
    public string Tooltip { get; set; }="";

    [Parameter]
    public bool IsEnabled { get; set; } = true;
    [Parameter]
    public bool IsChecked { get; set; }=false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        // Blazor omits a false boolean attribute, so the disabled attribute appears only when
        // IsEnabled is false.
        builder.AddAttribute(1, "disabled", !IsEnabled);
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
        builder.AddAttribute(3, "class", Css);
        builder.AddAttribute(4, "style", "width: 40px; height: 40px; margin: 0px;");
        // A tabindex of -1 keeps the toolbar buttons out of the keyboard tab order.
        builder.AddAttribute(5, "tabindex", "-1");
        builder.AddAttribute(6, "title", Tooltip);
        builder.OpenElement(7, "i");
        // The icon is drawn by a CSS class built from IconName; for example, draw gives icon-draw.
        builder.AddAttribute(8, "class", "icon icon-"+IconName);
        builder.CloseElement();
        builder.CloseElement();
    }
}
