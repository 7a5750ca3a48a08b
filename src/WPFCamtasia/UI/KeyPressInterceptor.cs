using System;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Turns key presses into the canvas's space and enter commands. A space tap raises
    /// SpaceWasPressed when released; a space held until it repeats raises SpaceHoldStarted once,
    /// and SpaceHoldCompleted when released. Keys typed into a text box are left alone.
    /// </summary>
    public class KeyPressInterceptor
    {
        private bool _spaceDown;
        private bool _spaceHeld;

        public event EventHandler SpaceWasPressed;
        public event EventHandler EnterWasPressed;
        public event EventHandler SpaceHoldStarted;
        public event EventHandler SpaceHoldCompleted;

        /// <summary>
        /// True when the key was taken here and should go no further.
        /// </summary>
        public bool KeyPressHandled(Key key, object originalSource, bool isRepeat, bool isUp)
        {
            if (originalSource is TextBoxBase)
                return false;

            switch (key)
            {
                case Key.Space:
                    if (!isUp)
                    {
                        if (isRepeat && _spaceDown && !_spaceHeld)
                        {
                            _spaceHeld = true;
                            SpaceHoldStarted?.Invoke(this, EventArgs.Empty);
                        }
                        _spaceDown = true;
                    }
                    else if (_spaceDown)
                    {
                        var held = _spaceHeld;
                        _spaceDown = _spaceHeld = false;
                        (held ? SpaceHoldCompleted : SpaceWasPressed)?.Invoke(this, EventArgs.Empty);
                    }
                    return true;
                case Key.Enter:
                    if (!isUp && !isRepeat)
                        EnterWasPressed?.Invoke(this, EventArgs.Empty);
                    return true;
                default:
                    return false;
            }
        }
    }
}
