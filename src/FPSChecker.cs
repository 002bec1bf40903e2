/*
 * Counts frames per one-second window; the caller must invoke Update every frame and reads mFps
 * when it returns true.
 */
using UnityEngine;

public class FpsChecker
{
	void Start()
	{
		mCurPeriod = 0;

		mCurFrame = 0;

		mFps = 0;
	}

	public bool Update()
	{
        mCurPeriod += Time.deltaTime;

		if (mCurPeriod >= 1)
		{
			// Subtracting one second, rather than resetting to zero, carries the overshoot into
			// the next window.
			mCurPeriod -= 1;

			mFps = mCurFrame;

			mCurFrame = 0;

            return true;
		}
		else
		{
			mCurFrame++;
            return false;
		}
	}

	float mCurPeriod;

	int mCurFrame;

	public int	mFps;
}
