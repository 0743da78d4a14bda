// The phone's screen as text: the navigation bar, then the visible page or the top popup, and
// the lookup of what the person taps, types into or toggles on it. It also does what a renderer
// does for the page lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace IxlaNix.Host
{
    static class Screen
    {
        private static List<Page> _visible = new List<Page>();

        public static Entry FocusedEntry;

        static NavigationPage Nav => Application.Current?.MainPage as NavigationPage;

        /// <summary>The pages showing now: the navigation page, its current page, a tab, the top popup.</summary>
        static List<Page> VisibleChain()
        {
            var chain = new List<Page>();
            // Only a NavigationPage set as MainPage is shown. With any other MainPage the chain is
            // empty, so nothing is drawn, found or sent Appearing, unlike Xamarin.Forms, which
            // displays whatever page is MainPage.
            if (Nav == null) return chain;
            chain.Add(Nav);
            // Pages pushed with PushModalAsync are not followed here, so a modal page is neither
            // drawn nor sent Appearing. Xamarin.Forms shows the top of the modal stack over the
            // navigation page.
            var page = Nav.CurrentPage;
            while (page != null)
            {
                chain.Add(page);
                page = (page as IPageContainer<Page>)?.CurrentPage;
            }
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0) chain.Add(popups[popups.Count - 1]);
            return chain;
        }

        /// <summary>The page the person sees and acts on.</summary>
        public static Page Top => VisibleChain().LastOrDefault();

        public static void SyncLifecycle()
        {
            var now = VisibleChain();
            foreach (var page in _visible.Where(p => !now.Contains(p)).Reverse())
                page.SendDisappearing();
            foreach (var page in now)
                page.IsPlatformEnabled = true;
            foreach (var page in now.Where(p => !_visible.Contains(p)))
                page.SendAppearing();
            _visible = now;
        }

        public static string Render()
        {
            var text = new StringBuilder();
            var chain = VisibleChain();
            var shown = chain.Where(p => !(p is NavigationPage)).ToList();
            var title = string.Join(" > ", shown.Where(p => !(p is Rg.Plugins.Popup.Pages.PopupPage)).Select(p => p.Title).Where(t => !string.IsNullOrEmpty(t)));
            var toolbar = shown.SelectMany(p => p.ToolbarItems).Select(t => "[" + t.Text + "]");
            text.AppendLine("==================================================");
            text.AppendFormat("{0}   (bar {1})   {2}", title, ColorName(Nav?.BarBackgroundColor ?? Color.Default), string.Join(" ", toolbar)).AppendLine();
            foreach (var tabbed in shown.OfType<TabbedPage>())
                text.AppendLine("tabs: " + string.Join(" | ", tabbed.Children.Select(c => c == tabbed.CurrentPage ? "<" + c.Title + ">" : c.Title)));
            text.AppendLine("--------------------------------------------------");
            var top = chain.LastOrDefault();
            if (top != null)
            {
                var rows = 0;
                Draw(top, Names(top), text, ref rows);
            }
            var loading = Acr.UserDialogs.UserDialogs.Instance.Loading;
            if (loading != null) text.AppendLine("[loading: " + loading + "]");
            text.Append("==================================================");
            return text.ToString();
        }

        static string ColorName(Color color)
        {
            var named = typeof(Color).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.FieldType == typeof(Color) && f.Name != "Default" && f.Name != "Accent" && ((Color)f.GetValue(null)).Equals(color));
            return named != null ? named.Name.ToLowerInvariant() : color.ToHex();
        }

        /// <summary>The x:Name of each named element, read from the page's generated fields.</summary>
        static Dictionary<Element, string> Names(Page page)
        {
            var names = new Dictionary<Element, string>();
            foreach (var field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(page) is Element element && !names.ContainsKey(element))
                    names[element] = field.Name;
            return names;
        }

        static IEnumerable<Element> Children(Element element)
        {
            if (element is ListView) return Enumerable.Empty<Element>();
            return ((IElementController)element).LogicalChildren;
        }

        static void Draw(Element element, Dictionary<Element, string> names, StringBuilder text, ref int rows)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            names.TryGetValue(element, out var name);
            switch (element)
            {
                case Label label:
                    var labelText = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrEmpty(labelText)) text.AppendLine(labelText);
                    break;
                case Entry entry:
                    var value = string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")" : entry.IsPassword ? new string('*', entry.Text.Length) : entry.Text;
                    text.AppendFormat("[entry {0}: {1}]", name, value).AppendLine();
                    break;
                case Button button:
                    text.AppendFormat("[button {0}]", button.Text).AppendLine();
                    break;
                case Switch toggle:
                    text.AppendFormat("[switch {0}: {1}]", name, toggle.IsToggled ? "on" : "off").AppendLine();
                    break;
                case ZXingScannerView scanner:
                    text.AppendLine(scanner.IsScanning && scanner.IsAnalyzing ? "[camera: looking for a QR code]" : "[camera: paused]");
                    break;
                case ListView list:
                    foreach (var row in Rows(list))
                    {
                        if (row.Item == null)
                        {
                            text.AppendLine("  -- " + row.Text + " --");
                            continue;
                        }
                        if (!row.Enabled)
                        {
                            text.AppendLine("   -  " + row.Text);
                            continue;
                        }
                        rows++;
                        text.AppendFormat("  {0}{1}. {2}", Equals(row.Item, list.SelectedItem) ? "*" : " ", rows, row.Text).AppendLine();
                    }
                    break;
            }
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                text.AppendFormat("[tappable {0}]", name ?? Children(element).Select(c => names.TryGetValue(c, out var n) ? n : null).FirstOrDefault(n => n != null)).AppendLine();
            foreach (var child in Children(element))
                Draw(child, names, text, ref rows);
        }

        public class Row
        {
            public object Item;
            public int Group = -1;
            public int Index;
            public string Text;
            public bool Enabled = true;
        }

        /// <summary>A list's rows (and group headers, with no item) as its item template shows them.</summary>
        public static List<Row> Rows(ListView list)
        {
            var rows = new List<Row>();
            if (list.ItemsSource == null) return rows;
            if (list.IsGroupingEnabled)
            {
                var g = 0;
                foreach (var group in list.ItemsSource)
                {
                    var key = group.GetType().GetProperty("Key")?.GetValue(group);
                    // Group headers take their text from a Key property on the group object and
                    // ignore the list's GroupDisplayBinding and GroupHeaderTemplate, which are
                    // what Xamarin.Forms builds a header from.
                    rows.Add(new Row { Text = key?.ToString() });
                    var i = 0;
                    foreach (var item in (IEnumerable)group)
                        rows.Add(Fill(new Row { Item = item, Group = g, Index = i++ }, list));
                    g++;
                }
            }
            else
            {
                var i = 0;
                foreach (var item in list.ItemsSource)
                    rows.Add(Fill(new Row { Item = item, Index = i++ }, list));
            }
            return rows;
        }

        /// <summary>The row's text and whether it can be tapped, from a cell of the list's template.</summary>
        static Row Fill(Row row, ListView list)
        {
            var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(row.Item, list) : list.ItemTemplate;
            // Only ViewCell templates are read. A TextCell, ImageCell or other cell falls back to
            // the item's ToString and stays enabled, whereas Xamarin.Forms shows that cell's own
            // Text and honours its IsEnabled.
            if (!(template?.CreateContent() is ViewCell cell))
            {
                row.Text = row.Item.ToString();
                return row;
            }
            cell.BindingContext = row.Item;
            var parts = new List<string>();
            Collect(cell.View, parts);
            row.Text = string.Join("   ", parts);
            row.Enabled = cell.IsEnabled;
            return row;
        }

        static void Collect(Element element, List<string> parts)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            // Inside a row only Label.Text is read, so a label filled through FormattedText adds
            // nothing here, though Xamarin.Forms displays its spans.
            if (element is Label label && !string.IsNullOrEmpty(label.Text)) parts.Add(label.Text);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Collect(child, parts);
        }

        /// <summary>Everything showing on the top page, in screen order.</summary>
        public static List<Element> Elements()
        {
            var all = new List<Element>();
            void Walk(Element e)
            {
                if (e is VisualElement v && !v.IsVisible) return;
                all.Add(e);
                foreach (var c in Children(e)) Walk(c);
            }
            if (Top != null) Walk(Top);
            return all;
        }

        /// <summary>An element on the top page by its x:Name, or else by its text.</summary>
        public static Element Find(string nameOrText)
        {
            var top = Top;
            if (top == null) return null;
            var names = Names(top);
            var elements = Elements();
            return elements.FirstOrDefault(e => names.TryGetValue(e, out var n) && string.Equals(n, nameOrText, StringComparison.OrdinalIgnoreCase))
                ?? elements.FirstOrDefault(e => e is Button b && string.Equals(b.Text, nameOrText, StringComparison.OrdinalIgnoreCase));
        }

        public static ToolbarItem FindToolbarItem(string text)
        {
            return VisibleChain().SelectMany(p => p.ToolbarItems).FirstOrDefault(t => string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase));
        }
    }
}
