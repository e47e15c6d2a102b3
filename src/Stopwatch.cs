/*
 * Counts cdTime down by one per elapsed second and writes it to label as HH:MM:SS. When it reaches
 * zero, it sends funname to cdupReciver through SendMessage.
 */
using UnityEngine;

public class stopwatch : MonoBehaviour {
	
	public UILabel label;
	float time;
	public bool start;
	public int cdTime = 60;
	//cd回传的类型
	public GameObject cdupReciver;
	//cd回传的函数
	public string funname;	
	
	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(start&&cdTime>0)
		{
			// A tick needs strictly more than one second since the last tick, so each step lasts
			// at least a second plus part of a frame. The label shows the value after the
			// decrement.
			if(Time.time-time>1f)
			{
				string st = null;
				time = Time.time;
				cdTime--;
				int hour = cdTime/3600;
				
				if(hour  > 9 )
				{st += hour.ToString();}
				else if(hour > 0)
				{
					st += "0"+hour.ToString();
				}
				else 
				{
					st+="00";
				}
				
				st+=":";
				
				// Each part is padded to two digits. For example, 3725 seconds gives hour 1,
				// minute 2 and second 5, shown as 01:02:05.
				int min = (cdTime%3600)/60;
				if(min  > 9 )
				{st += min.ToString();}
				else if(min > 0)
				{
					st += "0" + min.ToString();
				}
				else
				{
					st+="00";
				}
				
				st+=":";
				
				int sec = cdTime%60;
				if(sec  > 9 )
				{st += sec.ToString();}
				else if(sec > 0)
				{
					st+= "0"+sec.ToString();
				}
				else
				{
					st+="00";
				}
				
				label.text = st;
				
				if(st=="00:00:00"&&cdupReciver!=null&&funname !=null)
				{
					cdupReciver.SendMessage(funname,SendMessageOptions.DontRequireReceiver);
				}
			}//if秒钟
		}//if start
	}//function
}
