namespace org.dorvoria.SwipeOutView
{
    /// <summary>
    /// One-dimensional Kalman filter: q is the process noise, r the measurement noise, f the state
    /// transition and h the measurement factor. SetState seeds it; each Correct blends one reading in.
    /// </summary>
    public class KalmanFilterSimple
    {
        public float Q { get; private set; }
        public float R { get; private set; }
        public float F { get; private set; }
        public float H { get; private set; }

        public float State { get; private set; }
        public float Covariance { get; private set; }

        public KalmanFilterSimple(float q, float r, float f = 1f, float h = 1f)
        {
            Q = q;
            R = r;
            F = f;
            H = h;
        }

        public void SetState(float state, float covariance)
        {
            State = state;
            Covariance = covariance;
        }

        public void Correct(float data)
        {
            // Predict from the last state, then weigh the reading by the Kalman gain.
            var predictedState = F * State;
            var predictedCovariance = F * Covariance * F + Q;
            var gain = H * predictedCovariance / (H * predictedCovariance * H + R);
            State = predictedState + gain * (data - H * predictedState);
            Covariance = (1 - gain * H) * predictedCovariance;
        }
    }
}
