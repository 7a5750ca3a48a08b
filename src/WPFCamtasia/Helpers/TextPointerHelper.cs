/*
 * Finds the word around a text pointer. WordRangeAt returns null for a null pointer, a pointer
 * before whitespace, a line feed or the end of the content, or a whitespace-only result. Otherwise
 * it walks insertion positions in both directions from the pointer and stops where the text
 * spanned counts as a word break.
 */
using System.Windows.Documents;
using WPFCommonFiles.Extensions;

namespace WPFCamtasia.Helpers
{
    public static class TextPointerHelper 
    {
        public static TextRange WordRangeAt(this TextPointer textPtr)
        {
            if (textPtr == null || IsPointerAtWhitespace(textPtr))
                return null;

            var leftPtrFunc = new System.Func<TextPointer, TextPointer>(MoveNext);
            var rightPtrFunc = new System.Func<TextPointer, TextPointer>(MovePrevious);
            var wordStart = GetWordBoundryPointer(textPtr, leftPtrFunc);
            // The backward walk starts one position ahead, so the character at textPtr is inside
            // the range from the first step.
            var wordRange = new TextRange(GetWordBoundryPointer(MoveNext(textPtr), rightPtrFunc), wordStart);

            return string.IsNullOrWhiteSpace(wordRange?.Text) ? null : wordRange;
        }

        /// <summary>
        /// checks to see if the pointer is a line feed or whitespace and returns back accordingly.
        /// </summary>
        private static bool IsPointerAtWhitespace(this TextPointer textPointer)
        {
            // At the last insertion position no character follows, which counts as whitespace.
            var nextPointer = textPointer.MoveNext();
            // With no following position there is no character, so this is treated as whitespace
            // and WordRangeAt returns null.
            if (nextPointer == null)
                return true;
            var surroundingChar = new TextRange(textPointer, nextPointer);
            return string.IsNullOrWhiteSpace(surroundingChar?.Text) || surroundingChar.Text.IsLineFeed();
        }

        /// <summary>
        /// Walks in a direction defined by the directional function to determine where the word ends.
        /// </summary>
        private static TextPointer GetWordBoundryPointer(this TextPointer textPtr, System.Func<TextPointer, TextPointer> directionalFunc)
        {
            var ptr = textPtr;
            while (ptr != null)
            {
                var nextPtr = directionalFunc(ptr);
                if (nextPtr == null)
                    break;

                // The range always starts at the original textPtr and grows by one position per
                // step, so each new character lands at one of its ends.
                var characterRange = new TextRange(textPtr, nextPtr);
                if (IsAtWordBreak(characterRange.Text))
                    break;

                ptr = nextPtr;
            }
            return ptr;
        }

        private static TextPointer MoveNext(this TextPointer pointer)
        {
            // Moves in the pointer's own logical direction, which is not necessarily forward.
            return pointer.GetNextInsertionPosition(pointer.LogicalDirection);
        }

        private static TextPointer MovePrevious(this TextPointer pointer)
        {
            // LogicalDirection has Backward = 0 and Forward = 1, so 1 minus the value flips the
            // direction.
            var logicalDirection = (LogicalDirection) (1 - (int) pointer.LogicalDirection);
            return pointer.GetNextInsertionPosition(logicalDirection);
        }

        private static bool IsAtWordBreak(this string strToCheck)
        {
            // An empty or whitespace-only span is a break.
            if (string.IsNullOrWhiteSpace(strToCheck))
                return true;

            //Check for glyph character
            var isGlyphCharacter = strToCheck.IsGlyphLangugeString() && strToCheck.IsLetterBasedLanguageCharacter();
            // Only the ends are checked, because the growing range adds its new character at one
            // end.
            var isWhiteSpaceChar = string.IsNullOrWhiteSpace(strToCheck.Last()) || string.IsNullOrWhiteSpace(strToCheck.First());//checks whether the first or last character is whitespace.

            var lastCharIsLinefeed = strToCheck.First().IsLineFeed() || strToCheck.Last().IsLineFeed();
            // A span longer than one character whose first and last characters both pass
            // IsGlyphLangugeString also counts as a break.
            var isMiddleOfCharacter = strToCheck.Length > 1 && strToCheck.First().IsGlyphLangugeString() &&
                                      strToCheck.Last().IsGlyphLangugeString();
            return  isGlyphCharacter || isWhiteSpaceChar || lastCharIsLinefeed || isMiddleOfCharacter;

        }
    }
}
