// Stand-in for Rg.Plugins.Popup's PopupNavigation: keeps the stack of open popups, sends
// Appearing when one is pushed and Disappearing when it is removed. Nothing is drawn.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> popupStack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => popupStack;

        public static Task PushAsync(PopupPage page, bool animate = true)
        {
            Instance.popupStack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            popupStack.Remove(page);
            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
