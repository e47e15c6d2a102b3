/*
 * Drives the main Unity camera for the game world. Find sets up projection and clear color, turns
 * off any attached effect scripts, and on its first call fills in the view direction and distance
 * limits. Tick runs every frame: it first advances a sine-based shake offset. Then, when the state
 * machine reports state 3, it either trails the player with Follow or, on the offline battleground
 * map, pins the camera once to a stored static pose. Follow and SetStaticCameraPos share the
 * isStaticCamera flag, so the static pose is applied once and is cleared as soon as following
 * resumes.
 */
using System;
using UnityEngine;

public class ECamera
{
    // Unity相机
    public Camera m_Camera;
    // 摄像机坐标
    public Vector3 m_Pos;
    // 震动偏移量
    public Vector3 m_ShakeOffset = Vector3.zero;

    // 上一次摄像机在y轴上的坐标，用于平滑地表高度变化，防止瞬间转折
    public float m_LastPosY;
    /// <summary>
    /// Set by the first Find so the direction and distance defaults are filled in only once; later
    /// Find calls keep any distance chosen through SetDist.
    /// </summary>
    public bool m_bInited = false;
    /// <summary>
    /// Unit vector from the target toward the camera; Follow places the camera at target + m_Dir *
    /// m_Dist.
    /// </summary>
    public Vector3 m_Dir;
    public float m_FarDist;
    public float m_NearDist;
    public float m_Dist;
    /// <summary>
    /// Copied into m_Dist by every Find call; SetDist also writes it, so a chosen zoom survives
    /// later Find calls.
    /// </summary>
    public float m_NormalDist;
    /// <summary>
    /// Becomes true after the first Follow call and is not reset here.
    /// </summary>
    public bool IsFind = false;

    /// <summary>
    /// While true, the next Follow snaps straight to the target's hit point instead of easing the
    /// height.
    /// </summary>
    public bool m_IsFirst = true;
    					
	public float	m_ShakeStartTime = 0.0f;				// 震动时间原
	public int		m_ShakeCounter = 0;						// 震动次数

	public Vector3	m_ShakeDist;							// 最大震动范围
	public Vector3   m_ShakeDir;							// 震动方向
	public float	m_ShakeSpeed = 0.0f;						// 震动频率
	public float	m_ShakeDecreasePercent = 0.0f;	// 每次震动减弱百分比
	public	bool		m_bIsShaking = false;						// 摄像机是否正在振动

    /// <summary>
    /// True while a pose from SetStaticCameraPos is in effect; it blocks repeats and is cleared by
    /// Follow.
    /// </summary>
    private bool isStaticCamera = false;
    
    public ECamera()
    {
        m_Pos = new Vector3(0, 0, 0);
        m_Camera = Camera.mainCamera;
    }

    
    // 找到摄像机，做一些设置
    public void Find()
    {
        m_Camera = Camera.mainCamera;

        if (m_Camera == null)
        {
            return;
        }

        // 清颜色和深度缓冲区
        m_Camera.clearFlags = CameraClearFlags.SolidColor;
        // 摄像机不是正交模式
        m_Camera.orthographic = false;
        // 摄像机近剪裁平面的距离
        m_Camera.nearClipPlane = 0.3f;
        // 离摄像机最远距离
        m_Camera.farClipPlane = 30;
        // The hell map type gets a far plane of 1000 instead of 30.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
        {
            m_Camera.farClipPlane = 1000.0f;
        }
        // 视角设置为60度
        m_Camera.fieldOfView = 60.0f;
        // 设置摄像机朝向
        m_Camera.transform.eulerAngles = new Vector3(45, 200, 0);

        // 适应屏幕尺寸的宽高比
        m_Camera.ResetAspect();

        // 下面是防止Skybox和道具出现问题的措施
        m_Camera.clearFlags = CameraClearFlags.SolidColor;
        // Cleared areas take the fog color so they blend into the fog.
        m_Camera.backgroundColor = RenderSettings.fogColor;

        // 以下代码是为了取消摄像机特效相关的脚本
        BloomAndLensFlares cameraBloomScript1 = m_Camera.GetComponent<BloomAndLensFlares>();
        if (cameraBloomScript1 != null)
        {
            cameraBloomScript1.enabled = false;
        }
        MobileBloom cameraBloomScript2 = m_Camera.GetComponent<MobileBloom>();
        if (cameraBloomScript2 != null)
        {
            cameraBloomScript2.enabled = false;
        }
        GlowEffect cameraBloomScript3 = m_Camera.GetComponent<GlowEffect>();
        if (cameraBloomScript3 != null)
        {
            cameraBloomScript3.enabled = false;
        }
        HeightDepthOfField cameraBloomScript4 = m_Camera.GetComponent<HeightDepthOfField>();
        if (cameraBloomScript4 != null)
        {
            cameraBloomScript4.enabled = false;
        }
        GlobalFog cameraBloomScript5 = m_Camera.GetComponent<GlobalFog>();
        if (cameraBloomScript5 != null)
        {
            cameraBloomScript5.enabled = false;
        }



        if (!m_bInited)
        {
            // Normalizing keeps only the direction; the length comes from m_Dist.
            m_Dir = new Vector3(2.35f, 5.96f, 5.47f);
            m_Dir.Normalize();

            m_FarDist = 16.25f;
            m_NearDist = 4.75f;
            // iPhone and iPod use a shorter default distance, 8.5 against 9.62.
            if (Util.IsIPhone() || Util.IsIPod())
            {
                m_NormalDist = 8.5f;
            }
            else
            {
                m_NormalDist = 9.62f;
            }
            m_bInited = true;
        }

        m_Dist = m_NormalDist;
        // The home map uses 11.32 for this call only; m_NormalDist is left untouched.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            m_Dist = 11.32f;
        }
    }

    public void FixedTick()
    {
    }

    // 时刻调整摄像机
    public void Tick()
    {
        // 如果摄像机为空
        if (m_Camera == null)
        {
            // 尝试把主相机设置为摄像机
            m_Camera = Camera.mainCamera;
        }     

        // deltaTime is elapsed seconds times m_ShakeSpeed, so at speed 200 one sine period lasts
        // about 0.031 s. Each completed period restarts the clock, scales the amplitude by
        // m_ShakeDecreasePercent and uses up one count. With Shake's values the y amplitude goes
        // 0.3, 0.15, 0.075 over 20 periods.
        if (m_ShakeCounter > 0)
        {
            float deltaTime = (Time.time - m_ShakeStartTime) * m_ShakeSpeed;

            // z stays zero; Follow converts this offset from camera-local to world space before
            // adding it.
            m_ShakeOffset = new Vector3(Mathf.Sin(deltaTime) * m_ShakeDist.x * m_ShakeDir.x,
                                        Mathf.Sin(deltaTime) * m_ShakeDist.y * m_ShakeDir.y,
                                        0);

            if (deltaTime > 2 * Mathf.PI)
            {
                m_ShakeStartTime = Time.time;
                m_ShakeDist *= m_ShakeDecreasePercent;
                --m_ShakeCounter;
            }
            m_bIsShaking = true;
        }
        else
        {
            m_ShakeOffset = Vector3.zero;
            m_bIsShaking = false;
        }
	
        // 让摄像机跟随主角
        if (GameMain.m_sGameMain.m_StateMac.m_CurrentState.GetState() == 3)
        {
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            {
                Follow(GameMain.m_sGameMain.m_Me);
            }
            else if (!this.isStaticCamera)
            {
                // Only the first call applies the pose; isStaticCamera stops repeats until Follow
                // clears it.
                this.SetStaticCameraPos(GameMain.m_sGameMain.StaticCameraDataDictionary[8090]);
                
            }
        }
    }

    // 处理摄像机坐标
    public Vector3 DealPos(Vector3 V, float W, float H)
    {
        // 如果地图的宽和高都等于0，那么不处理
        if (W == 0 && H == 0)
        {
            return V;
        }

        return V;
    }

    // 更新摄像机位置
    public void UpdatePos(Vector3 V, float W, float H)
    {
        if (m_Camera == null)
        {
            return;
        }
        // 设置摄像机相对于主角的位置
        m_Pos.x = V.x;
        // Only x and y are copied; m_Pos.z keeps its earlier value.
        m_Pos.y = V.y;

        // 摆脱摄像机出界被遮挡的问题
        m_Pos = DealPos(m_Pos, W, H);

        m_Camera.transform.position = m_Pos;
    }

    public Vector3 GetPos()
    {
        // Reads the live transform, so the result includes any shake offset or static pose.
        return m_Camera.transform.position;
    }

    public Camera GetCamera()
    {
        return m_Camera;
    }

    // 跟随某妖怪，表示主角就是跟随妖怪的，这也是可以扩展的
    public void Follow(ObjMonster target)
    {
        if ((m_Camera == null) || (target == null))
        {
            return;
        }

        // Following ends any static pose, so the next SetStaticCameraPos call applies again.
        this.isStaticCamera = false;

        // 平滑系数，用于缓冲y轴坐标的变化
        float m_Dampling = 0.95f;

        //取到主角座标
        Vector3 vPos = target.GetPosition();


        // 为真，表示为第一次初始化
        if (m_IsFirst)
        {
            vPos = target.GetHitPoint(vPos);

            m_IsFirst = false;

            // 主角不动时的坐标y值
            m_LastPosY = vPos.y;
        
            m_Camera.transform.position = vPos + m_Dir * m_Dist;
            if (m_bIsShaking)
            {
                // TransformDirection turns the local x/y offset into world space, so the shake
                // moves sideways and up-down on screen.
                m_Camera.transform.position += m_Camera.transform.TransformDirection(m_ShakeOffset);
            }
        }
        else
        {
            // Only the height is smoothed: each call moves 5% of the way toward the target's y,
            // while x and z follow at once. Example: last 0 with the target at y 2 gives 0.1, then
            // 0.195, then about 0.285.
            m_LastPosY = m_LastPosY * m_Dampling + vPos.y * (1 - m_Dampling);

            // 计算摄像机的位置
            Vector3 P = new Vector3(vPos.x, m_LastPosY, vPos.z);

            m_Camera.transform.position = P + m_Dir * m_Dist;
            if (m_bIsShaking)
            {
                m_Camera.transform.position += m_Camera.transform.TransformDirection(m_ShakeOffset);
            }

        }

        if (IsFind == false)
        {
            IsFind = true;
        }
    }

    public void SetStaticCameraPos(StaticCameraPosData data)
    {
        if (m_Camera == null)
        {
            return;
        }

        // A pose already in effect is not reapplied. The rotation set here is not undone by
        // Follow; only Find sets the euler angles back.
        if (this.isStaticCamera)
        {
            return;
        }

        this.isStaticCamera = true;
        m_Camera.transform.position = data.Position;
        m_Camera.transform.eulerAngles = data.EurlAngles;
    }

    public void SetTargetPos()
    {
        return;
    }


    // 取得摄像机距离地面的距离
    public float GetDist()
    {
        return m_Dist;
    }

    // 设置小鸟摄像机到主角的距离
    public void SetDist(float dist)
    {
        // 主角和摄像机的距离必须在m_NearDist和m_FarDist之间
        if (dist > m_FarDist)
        {
            m_Dist = m_FarDist;
        }
        else if (dist < m_NearDist)
        {
            m_Dist = m_NearDist;
        }
        else
        {
            m_Dist = dist;
        }

        m_NormalDist = m_Dist;
    }

    public void Shake()
    {
        // Starts 20 decaying periods at speed 200, halving the amplitude each period, from 0.1
        // sideways and 0.3 vertical.
        m_ShakeCounter = 20;
        m_ShakeStartTime = Time.time;
	    m_ShakeDist = new Vector3(0.1f,0.3f,0);
	    m_ShakeSpeed = 200;
	    m_ShakeDecreasePercent = 0.5f;
        
	    // Integer Random.Range returns -10 to 9. The value is reduced to ±1 with 0 counted as
	    // negative, so -1 comes up 11 times in 20.
	    m_ShakeDir.x = UnityEngine.Random.Range(-10, 10);

	    if (m_ShakeDir.x > 0)
		    m_ShakeDir.x = 1;
	    else
		    m_ShakeDir.x = -1;

        

	    m_ShakeDir.y = UnityEngine.Random.Range(-10, 10);

	    if (m_ShakeDir.y > 0)
		    m_ShakeDir.y = 1;
	    else
		    m_ShakeDir.y = -1;
    }
}
