/*
 * Pressing the k key captures the full screen after rendering finishes, encodes it as a PNG and
 * writes it to the persistent data folder, naming each capture with a counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ScreenShot : MonoBehaviour {
	int count = 0;

	void Update() {
		if (Input.GetKeyDown ("k")) {
			StartCoroutine (ScreenshotEncode ());
		}
	}
	
	IEnumerator ScreenshotEncode() {
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		//默认 创建一个图像宽高和屏幕一样宽高的图像
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		//读取屏幕像素信息并存储为纹理数据，
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		//应用
		texture.Apply();
		yield return 0;
		byte[] bytes = texture.EncodeToPNG();
		//存储图片 生成文件
		File.WriteAllBytes (Application.persistentDataPath + "/" + count + ".png", bytes);
		count ++;
		//释放
		UnityEngine.Object.DestroyObject(texture);
	}
}
