/*
 * Marks the actor as passing through while this buff is active and makes its skinned mesh blink
 * between a red tint and white. Leaving the buff clears the through flag and restores white.
 */
using UnityEngine;
using Data.Beans;

public class BUffThroughPopo : Buff 
{
	float temoTimer = 0;
	bool isTinted = false;
	Material mMat;
    Color addColor ;
	public BUffThroughPopo(Actor user, t_buffBean bean):base(user , bean)
    {
		addColor = new Color (1f, 0.4f, 0.4f,1f);
	}

    public override void onEnter()
    {
        base.onEnter();
        mActor.buffManager.SetBuffThroughType(BuffThroughTypeConfig.THROUGH_);
		// The material is cached here because Update and onLevel both change its _Color. Only the
		// first SkinnedMeshRenderer under the show object is affected.
		mMat = mActor.getShowObj.GetComponentInChildren<SkinnedMeshRenderer> ().material;
    }

    public override void Update()
    {
        base.Update();
		//monster的qte结束后有些时候要重新调用
		if (mActor.buffManager.throughType == BuffThroughTypeConfig.NOT_THROUGH)
		 	mActor.buffManager.SetBuffThroughType(BuffThroughTypeConfig.THROUGH_);
		
        // temoTimer starts at 0, so the first Update switches to the tint at once. After that the
        // colour flips each time more than 0.2 s has passed, so one full red-white cycle takes
        // about 0.4 s.
        if (Time.time - temoTimer > 0.2f)
        {
            temoTimer = Time.time;
            isTinted = !isTinted;
            if (isTinted)
            {
                mMat.SetColor("_Color", addColor);
            }
            else
            {
				mMat.SetColor("_Color", Color.white);
            }
        }
    }

    public override void onLevel()
    {
        base.onLevel();
		mActor.buffManager.SetBuffThroughType(BuffThroughTypeConfig.NOT_THROUGH);
		mMat.SetColor ("_Color",Color.white);
    }


}
