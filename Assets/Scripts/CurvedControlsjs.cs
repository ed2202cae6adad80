/*
 * Moves a two-component offset over time and writes it to every material in Mats as the shader
 * vector _QOffset each frame. Each axis counts down a frame delay, then picks a random target
 * whose sign depends on whether the whole seconds since level load are odd. It moves toward that
 * target by 0.03 per frame, returns to 0, and then waits 500 frames.
 */
using UnityEngine;
[System.Serializable]
public class CurvedControlsjs : MonoBehaviour {
 public Vector2 Offset = Vector2.zero;
 private float camPos=-20;
 public Material[] Mats;
 public Transform cam;
 public Vector3 tr;
 private int flagX;
 private int flagY;
 private int select_Target_flag;
 private float targetX;
 private float targetY;
 public Quaternion target;
 private int delayX;
 private int delayY;
 private float prevDistance;
 public virtual void Start () {
  flagX = 1;
  flagY = 1;
  Offset.x = 0;
  Offset.y = 0;
  delayX = 1000;
  delayY = 1200;
 }
 public virtual void Update() {
  //Controller x control
delayX--;
// A delay of 100000 keeps this from firing again until the return to 0 resets it to 500.
if(delayX <= 0){delayX  = 100000;
if(Mathf.Floor(Time.timeSinceLevelLoad) % 2 == 1)
{targetX = Random.Range(20,30); select_Target_flag = 0;}
else 
{targetX = Random.Range(-20,-30);select_Target_flag = 0;}

flagX =1;}


if(targetX >= 40 && select_Target_flag == 0){select_Target_flag = 1;}

if(targetX <= -40 && select_Target_flag == 0){select_Target_flag = 2;}
if((targetX >= 2 && targetX <= 40) && select_Target_flag == 0)
{select_Target_flag = 3;}

  if(flagX == 1)
 {
// Both checks run in the same frame. Once the target is reached it becomes 0, so the second check
// starts the return at once; going from 0 to 25 takes about 834 frames each way.
if(Offset.x < targetX)
{ Offset.x = Offset.x + .03f;
  if(Offset.x >= targetX)
  {if(targetX != 0)
    targetX = 0;
    else
    
  {flagX = 0;delayX = 500;}}
}
if(Offset.x > targetX)
{Offset.x = Offset.x - .03f;
if(Offset.x <= targetX)
{if(targetX != 0)
    targetX = 0; else
    {flagX = 0;delayX = 500;}}
}
 }
//controller y control
delayY--;
if(delayY <= 0){delayY  = 100000;
if(Mathf.Floor(Time.timeSinceLevelLoad) % 2 == 1)
targetY = Random.Range(2,8);
else
targetY = Random.Range(-2,-4);

flagY =1;}
if(flagY == 1)
 {
if(Offset.y < targetY)
{ Offset.y = Offset.y + .03f;
  if(Offset.y >= targetY)
  {if(targetY != 0)
    targetY = 0;
    else
    
  {flagY = 0;delayY = 500;}}
}
if(Offset.y > targetY)
{Offset.y = Offset.y - .03f;
if(Offset.y <= targetY)
{if(targetY != 0)
    targetY = 0; else
    {flagY = 0;delayY = 500;}}
}
 }


    foreach (Material matForShaderOffset in Mats)
       {
             matForShaderOffset.SetVector("_QOffset", Offset);
       }
}
}
