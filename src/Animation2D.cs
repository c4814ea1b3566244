using UnityEngine;

[System.Serializable]
public class Animation2D : MonoBehaviour
{
	//코마 없는 닝겐들의 sequense animation을 위해서 만듬
	//Animation에 2개 이상을 부착하면 안됨.
	
	//Game의 Animation FPS(playFPS)는 Character가 달릴수록 그 빠르기에 따라서 숫자가 비례해서 Increase 될 수 있다.
	public int seqTextureNum;
	public Texture2D[] seqTextures;
	public int loopTextureNum;
	public Texture2D[] loopTextures;
	public string animationName;
	public int playFPS=20;
	public GameObject animateObject;
	public bool isPlay=false;
	protected bool loop;
	protected bool isFinishFirstLoop=false;
	public int seqIndex=0;
	public int loopIndex=0;
	private int lastLoopIndex=0;
	private float playStart=0;
	
	public Animation2D() {
		seqTextures=new Texture2D[seqTextureNum];
		loopTextures=new Texture2D[loopTextureNum];
	}
	
	public void SetAnimateObject(GameObject ao) {
		animateObject = ao;
	}
	//animation을 실행하는 함수
	private void PlayAnimation() {
		seqIndex=0;
		if (!isFinishFirstLoop) {
			//최초실행시 sequense animation 실행.
			if (seqTextureNum>0) {
				// Frame index counts from play start and holds on the last texture, which ends the
				// sequence even when a high FPS steps past it.
				seqIndex=(int)((Time.time-playStart)*playFPS);
				if(seqIndex >= seqTextureNum-1) {
					seqIndex = seqTextureNum-1;
					isFinishFirstLoop = true;
				}
				if (seqTextures[seqIndex])
					animateObject.renderer.material.mainTexture = seqTextures[seqIndex];
			} else
				isFinishFirstLoop = true;
		} else if (loopTextureNum>0) {
			loopIndex = (int)(Time.time*playFPS);
			loopIndex = loopIndex%loopTextureNum;
			if (loopTextures[loopIndex])
				animateObject.renderer.material.mainTexture = loopTextures[loopIndex];
			// Fires the period message once per cycle, on the frame the index first reaches the
			// last texture.
			if(lastLoopIndex != loopIndex) {
				if(loopIndex == (loopTextureNum-1))
					animateObject.SendMessage("onAnimationPeriodFinished",this, SendMessageOptions.DontRequireReceiver);
				lastLoopIndex = loopIndex;
			}
		}
		
		// With loop off, playback stops as soon as the sequence ends, so PlayOnce never shows
		// loopTextures.
		if (!loop) {
			if (isFinishFirstLoop) {
				if (isPlay)
					animateObject.SendMessage("onAnimationPeriodFinished",this, SendMessageOptions.DontRequireReceiver);
				seqIndex=0;
				loopIndex=0;
				isPlay=false;
			}
		}
	}
	
	public void PlayOnce() {
		isPlay=true;
		playStart=Time.time;
		loop = false;
		isFinishFirstLoop=false;
	}
	
	public void PlayLoop() {
		isPlay=true;
		playStart=Time.time;
		loop = true;
		isFinishFirstLoop=false;
	}
	
	public void StopPlay() {
		isPlay=false;
		isFinishFirstLoop=false;
	}
	
	public void Update () {
		if (isPlay)
			PlayAnimation();
	}
	
	public void Main () {}
}
