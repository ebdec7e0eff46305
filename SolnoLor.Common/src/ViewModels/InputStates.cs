namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    /// Steps of the PIN code entry flow; InitialInput is zero and the default.
    /// </summary>
    public enum InputStates
    {
        InitialInput,		// Установка первичного кода
        InitialFromWrongSecond,	// Установка первичного кода плавно перетекающего из повторного ввода
        SecondInput,		// Ввод нового кода при смене
        CheckInput,		// Проверка первичного ввода
    }
}
