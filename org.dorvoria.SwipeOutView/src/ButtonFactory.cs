/*
 * Turns queued ButtonTemplate descriptions into Android Button views. Templates are added with
 * AddButton, and a Context comes from the constructor or the write-only Context setter. GetButtons
 * then builds one Button per template, or throws when no Context has been given. Only each
 * template's label, background, click handler and long-click handler are applied to the button it
 * builds.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace org.dorvoria.SwipeOutView
{
    public class ButtonFactory
    {
        private readonly System.Collections.Generic.List<Button> _buttons;
        private readonly System.Collections.Generic.List<ButtonTemplate> _templates;
        private Context _context;

        public ButtonFactory()
        {
            _templates = new List<ButtonTemplate>();
            _buttons = new List<Button>();
        }

        public ButtonFactory(Context context)
        {
            _context = context;
            _templates = new List<ButtonTemplate>();
            _buttons = new List<Button>();
        }

        public void AddButton(ButtonTemplate button)
        {
            _templates.Add(button);
        }

        public Context Context
        {
            set { _context = value; }
        }

        /// <summary>
        /// Returns its own list instance, to which each call appends one new Button per queued
        /// template. With no templates it returns whatever the list already holds.
        /// </summary>
        public System.Collections.Generic.List<Button> GetButtons()
        {
            var sdk = Build.VERSION.SdkInt;
            if (_context != null)
            {
                foreach (var buttonTemplate in _templates)
                {
                    var button = new Button(_context) { Text = buttonTemplate.Label };
                    if (buttonTemplate.Background != null)
                    {
                        // setBackground exists only from API 16 (JellyBean), so older devices use
                        // the older SetBackgroundDrawable call instead.
                        if (sdk < BuildVersionCodes.JellyBean)
                        {
                            button.SetBackgroundDrawable(buttonTemplate.Background);
                        }
                        else
                        {
                            button.Background = buttonTemplate.Background;
                        }
                    }
                    button.Click += buttonTemplate.OnClickCallback;
                    button.LongClick += buttonTemplate.OnLongClickCallback;
                    _buttons.Add(button);
                }
                return _buttons;
            }
            throw new Exception("you must set context first");
        }
    }
}
