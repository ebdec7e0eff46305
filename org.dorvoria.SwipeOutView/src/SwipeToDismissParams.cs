namespace org.dorvoria.SwipeOutView
{
    /// <summary>
    /// Thresholds are fractions of the view size still covered, from 0 to 1: ClickThreshold should
    /// be above DismissThreshold.
    /// </summary>
    public class SwipeToDismissParams
    {
        public bool NegativeDirection { get; set; }
        public bool PositiveDirection { get; set; }
        public SwipeToDismissDirection Orientation { get; set; }
        public float DismissThreshold { get; set; }
        public float ClickThreshold { get; set; }
        /// <summary>
        /// Multiplies the view position on every move; values other than 1 compound across moves.
        /// </summary>
        public float Resistance { get; set; }
    }
}
