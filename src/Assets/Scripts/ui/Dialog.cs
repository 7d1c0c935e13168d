/*
 * Keeps a title and a text that SetText can replace, and Show logs both on one line as title:
 * text.
 */
using UnityEngine;

namespace Assets.Scripts.ui
{
    public class Dialog
    {
        private string title;
        private string text = string.Empty;

        public Dialog(int type, string title)
        {
            this.title = title;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public void Show()
        {
            Debug.Log(title + ": " + text);
        }
    }
}
