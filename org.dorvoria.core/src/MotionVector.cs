/*
 * Models a directed segment from point A to point B whose components are B minus A. The * operator
 * gives the dot product of two segments. GetAngle divides that product by both magnitudes before
 * taking the arc cosine, and Angle measures against the unit Oy segment.
 */
using System;
using System.Drawing;

namespace org.dorvoria.core {
	public static class MotionVectorConsts {
		public readonly static MotionVector Ox = new MotionVector (0, 0, 1, 0);
		public readonly static MotionVector Oy = new MotionVector (0, 0, 0, 1);
	}

	public struct MotionVector {
		private float _Ax, _Ay, _Bx, _By;

		public static float operator * (MotionVector a, MotionVector b) {
			return a.X * b.X + a.Y * b.Y;
		}

		public MotionVector (float Ax, float Ay, float Bx, float By) {
			_Ax = Ax;
			_Ay = Ay;
			_Bx = Bx;
			_By = By;
		}

		public MotionVector (PointF A, PointF B) : this (A.X, A.Y, B.X, B.Y) {}

		public float X { get { return _Bx - _Ax; } }
		public float Y { get { return _By - _Ay; } }
		public float Magnitude { get { return (float) Math.Sqrt ((_Ax - _Bx) * (_Ax - _Bx) + (_Ay - _By) * (_Ay - _By)); } }

		public float GetAngle (MotionVector v) {
			// The result is in radians from 0 to pi, without sign; for example, A(0,0) to B(3,4)
			// gives Angle acos(4/5), about 0.64.
			return (float) Math.Acos (this * v / (Magnitude * v.Magnitude));
		}

		public float Angle { get { return GetAngle (MotionVectorConsts.Oy); } }

		public PointF PointA { get { return new PointF (_Ax, _Ay); } }
		public PointF PointB { get { return new PointF (_Bx, _By); } }
	}
}
