/*
 * Evaluates 2D quadratic and cubic Bezier curves at parameter mu by weighting each control point's
 * x and y with Bernstein terms; nothing is kept between calls.
 */
using UnityEngine;

public class BezierCurve
{
	public Vector2 ComputeBezier3(Vector2 p1, Vector2 p2, Vector2 p3, float mu)
	{
		// Formula for three point Bezier curves
		//P(u) = p1(1-u)^2 + 2p2u(1-u) + p3u^2
		
		float _mu2;
		float _mu2c;
		
		_mu2 = mu * mu;
		_mu2c = 1.0f - mu;
		_mu2c = _mu2c * _mu2c;
		Vector2 point;
		
		point.x = (p1.x*_mu2c + 2*p2.x*(1.0f - mu)*mu + p3.x*_mu2);
		point.y = (p1.y*_mu2c + 2*p2.y*(1.0f - mu)*mu + p3.y*_mu2);
		
		return (point);
	}

	public Vector2 ComputeBezier4(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4, float mu)
	{
		float _muinv = 1.0f - mu;
		float _muinvsquare = _muinv*_muinv;
		float _muinvcube = _muinvsquare*_muinv;
		float _musquare = mu*mu;
		float _mucube = _musquare*mu;
		Vector2 point;
		
		// m1 and m2 are the cubic weights 3u(1-u)^2 and 3u^2(1-u); at mu = 0.5 the four weights
		// come out as 0.125, 0.375, 0.375 and 0.125.
		float m1 = 3.0f * mu * _muinvsquare;
		float m2 = 3.0f * _musquare * (1.0f - mu);
		
		point.x = (_muinvcube*p1.x + m1*p2.x + m2*p3.x + _mucube*p4.x);
		point.y = (_muinvcube*p1.y + m1*p2.y + m2*p3.y + _mucube*p4.y);
		
		return (point);
	}
}
