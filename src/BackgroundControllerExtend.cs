/*
 * Scrolls a stack of textured quad backgrounds along the world's z axis, moves whichever one has
 * passed below the screen back to the top, and fades their tint. Init sizes the quads from
 * Global.WorldBound and spriteSize, stacks them, parents them and any attachment prefab under this
 * object, and stores them in backgrounds and renderers at matching indices. Each Update adds up
 * fractional scroll, moves every background by whole units, and relocates at most one that fell
 * below bottomScreenPosZ + 30, optionally swapping its texture and replacing its children with
 * random "thing" quads. FadeIn and FadeOut start a timed blend between startColor and EndColor.
 * Start runs Init only when this object has no parent; otherwise Init must be called explicitly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundControllerExtend : MonoBehaviour {
    public Material                     targetMaterial;
    /// <summary>
    /// Init reads textures[j] and bgAttachList[j] for each j below this count, so both lists need
    /// at least this many entries.
    /// </summary>
    public int                          BackGroundCreateCount = 2;
    public Camera                       screenCamera;
    public float                        flowSpeed   = 0.5f;
    /// <summary>
    /// The y/x ratio sets the quad height from its width, and x is also the smallest width Init
    /// will use.
    /// </summary>
    public Vector2                      spriteSize;
    public List<UnityEngine.GameObject> bgAttachList;
    /// <summary>
    /// Indexed by background index; a missing or false entry keeps that background's texture when
    /// it is moved to the top.
    /// </summary>
    public List<bool>                   bgRandomOption;

    private List<GameObject>            backgrounds = new List<GameObject>();
    private List<MeshRenderer>          renderers   = new List<MeshRenderer>();
    /// <summary>
    /// Fractional scroll carried between frames; Update applies only the whole-unit part.
    /// </summary>
    private float offsetTemp;
    private float textureOffset;
    /// <summary>
    /// A negative value means no fade is running; FadeIn and FadeOut reset it to fadeTime and
    /// Update counts it down.
    /// </summary>
    private float updateFadeTime = -0.1f;
    private float BackgroundImageWidth;

    public float    fadeTime   = 3.0f;
    public Color    startColor = Color.white;
    /// <summary>
    /// World z that a background's upper edge must drop below (plus 30) before it is moved to the
    /// top.
    /// </summary>
    private float   bottomScreenPosZ;
    private float   backgroundHalfHeight;
    public Texture[]textures;

    void Start() {
        // A background under a parent skips self-initialisation and waits for an explicit Init
        // call.
        if (null == transform.parent) {
            Init();
        }
    }

    /// <summary>
    /// Restarts the countdown even if a fade is already in progress, so the colour jumps to the
    /// start of the new fade.
    /// </summary>
    public void FadeIn() {
        updateFadeTime = fadeTime;
        fadeIn = true;
    }

    public void FadeOut() {
        updateFadeTime = fadeTime;
        fadeIn =         false;
    }

    void SetBackGroudColor(Color color) {
        foreach (MeshRenderer r in renderers) {
            r.material.SetColor("_Color", color);
        }
    }

    float BackgroundImageHeight;
    float ScreenHeight;
    float BackgroundImageTopMargin;
    private bool fadeIn;

    /// <summary>
    /// Derives the sizes, then builds the quads. Example: world width 720 and spriteSize (512,
    /// 1024) give width 720 and height 720 * 2 = 1440; with a screen height of 1280 the top margin
    /// is (1440 - 1280) / 2 = 80 and the half height is 720. A world narrower than spriteSize.x
    /// widens the quad to spriteSize.x + 10. The (int) cast truncates only the width before the
    /// multiply.
    /// </summary>
    public void Init() {
        Bounds screenBound = Global.WorldBound.worldBound;
        BackgroundImageWidth = screenBound.size.x;
        if (BackgroundImageWidth < spriteSize.x) {
            BackgroundImageWidth = spriteSize.x + 10;
        }
        BackgroundImageHeight = (int)BackgroundImageWidth * (spriteSize.y / spriteSize.x);
        ScreenHeight          = (int)screenBound.size.z;
        // The bottom limit sits 350 units below the visible world bound, so a background is moved
        // only well after it leaves the screen.
        bottomScreenPosZ      = screenBound.min.z - 350;
        BackgroundImageTopMargin = (BackgroundImageHeight - ScreenHeight) / 2.0f;
        backgroundHalfHeight     = BackgroundImageHeight   / 2.0f;

        // Background j goes at z = margin + height * j, directly above the one before, and one
        // unit higher in y; with the numbers above, z is 80, 1520, 2960 and so on.
        for (int j = 0; j < BackGroundCreateCount; j++) {
            GameObject obj = CreateMesh(BackgroundImageWidth, BackgroundImageHeight, new Material(targetMaterial) {
                mainTexture = textures[j]
            });
            obj.transform.parent = gameObject.transform;
            obj.transform.position = new Vector3(0,
                                                 gameObject.transform.position.y + j * 1,
                                                 BackgroundImageTopMargin
                                                 + BackgroundImageHeight * j
                                                 + j                     * -textureOffset
                                                );
            // A null entry means no attachment, but the list must still have an entry at this
            // index.
            var attach = bgAttachList[j];
            if (null != attach) {
                // A result that does not cast to GameObject becomes null and is skipped.
                var pre = Instantiate(attach) as GameObject;
                if (null != pre) {
                    pre.transform.parent = obj.gameObject.transform;
                }
            }

            // backgrounds and renderers are filled together so one index refers to the same
            // background in both; SetRandTexture relies on this.
            backgrounds.Add(obj);
            MeshRenderer r = obj.GetComponent<MeshRenderer>();
            renderers.Add(r);
        }

        SetBackGroudColor(startColor);
        // EndColor left at transparent black is replaced by startColor * 0.75, which also scales
        // alpha: white becomes (0.75, 0.75, 0.75, 0.75).
        if (EndColor == new Color(0, 0, 0, 0)) {
            EndColor = startColor * 0.75f;
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so GetChild(i) stays valid while the loop walks
    /// every child.
    /// </summary>
    public void RemoveBackgrounds() {
        backgrounds.RemoveRange(0,    backgrounds.Count);
        renderers.RemoveRange(0,      renderers.Count);
        for (int i = 0; i < transform.GetChildCount(); i++) {
            var obj = transform.GetChild(i);
            var go  = obj.gameObject;
            Destroy(go);
        }
    }

    /// <summary>
    /// Builds one more quad with textures[index] and puts it one image height above the current top
    /// background, one step higher in y per background already present.
    /// </summary>
    private void AddBackGround(int index) {
        GameObject   obj      = CreateMesh(BackgroundImageWidth, BackgroundImageHeight, new Material(targetMaterial) {
            mainTexture = textures[index]
        });
        int    topIndex = GetTopBackgoundIndex();
        // Computed before the new object is added, so with two backgrounds inc is 3.
        int    inc      = backgrounds.Count + 1;
        GameObject topBg   = backgrounds[topIndex];
        obj.transform.parent = gameObject.transform;
        obj.transform.position = new Vector3(0,
                                             topBg.transform.position.y                                  + inc * 1,
                                             BackgroundImageTopMargin + (BackgroundImageHeight
                                                                         + topBg.transform.position.z)   + inc * -textureOffset
                                            );
        backgrounds.Add(obj);
        var attach = bgAttachList[index];
        if (null != attach) {
            var pre = Instantiate(attach) as GameObject;
            if (null != pre) {
                pre.transform.parent = obj.transform;
            }
        }
    }

    public void SetFlowSpeed(float speed) {
        flowSpeed = speed;
    }

    void Update() {
        // Scroll distance is scaled by screen height per second: flowSpeed 0.5, ScreenHeight 1280
        // and a 1/60 s frame add about 10.67, so 10 units are applied now and 0.67 carries over.
        offsetTemp += Time.smoothDeltaTime * flowSpeed * ScreenHeight;
        int offset = 0;
        // A sum of exactly 1 or less is held until it goes past 1.
        if (offsetTemp > 1) {
            offset     =  (int)offsetTemp;
            offsetTemp -= offset;
        }
        // Only the last background found below the limit is moved this frame; others wait for
        // later frames.
        int index = -1;
        for (int i = 0; i < backgrounds.Count; i++) {
            GameObject bg = backgrounds[i];
            bg.transform.position = bg.transform.position - new Vector3(0, 0, offset);
            // position.z + backgroundHalfHeight is the quad's upper z edge, since CreateMesh
            // centres the quad on its origin.
            if (bg.transform.position.z + backgroundHalfHeight < bottomScreenPosZ + 30) {
                index = i;
            }
        }

        if (index != -1) {
            // The top is found before the move; with a single background it is the background
            // itself, which then jumps up one image height.
            int    topIndex = GetTopBackgoundIndex();
            GameObject wrapped  = backgrounds[index];
            GameObject topBg    = backgrounds[topIndex];
            wrapped.transform.position = new Vector3(0,
                                                wrapped.transform.position.y,
                                                topBg.transform.position.z + BackgroundImageHeight - textureOffset * 2 + 0);

            SetRandTexture(index);
            // Destroy is deferred, so the child count and GetChild(i) stay unchanged while the
            // loop runs.
            for (int i = 0; i < backgrounds[index].transform.childCount; i++) {
                MeshFilter thingMesh = backgrounds[index].transform.GetChild(i).GetComponent<MeshFilter>();
                if (null != thingMesh) {
                    Destroy(thingMesh.mesh);    // 런타임에 만든 메시는 오브젝트와 함께 지워지지 않는다
                }
                Destroy(backgrounds[index].transform.GetChild(i).gameObject);
            }

            // The int overload of Random.Range excludes its upper bound, so 0 to 4 things are
            // placed.
            int num = UnityEngine.Random.Range(0, 5);
            for (int i = 0; i < num; ++i) {
                int    randIndex = UnityEngine.Random.Range(0, m_materials.Length);
                GameObject thing     = CreateThing(m_materials[randIndex]);
                thing.transform.parent = backgrounds[index].transform;
                // Positions are set in world space after parenting: x from -360 to 359, 20 above
                // the background, and z from its new centre up to 511 beyond.
                thing.transform.position = new Vector3(UnityEngine.Random.Range(-360, 360),
                                                       wrapped.transform.position.y+20,
                                                       topBg.transform.position.z + BackgroundImageHeight - textureOffset * 2 + UnityEngine.Random.Range(0,512));
            }

            // num is 0 to 9, so values 6 to 9 place one ball, a 4 in 10 chance per move.
            num = UnityEngine.Random.Range(0, 10);
            if (num>5){
                int    randIndex = UnityEngine.Random.Range(0, m_materialsBall.Length);
                GameObject thing     = CreateThing (m_materialsBall[randIndex]);
                thing.transform.parent = backgrounds[index].transform;
                thing.transform.position = new Vector3(UnityEngine.Random.Range(-360, 360),
                                                       wrapped.transform.position.y + 20,
                                                       topBg.transform.position.z + BackgroundImageHeight - textureOffset * 2 + 0);
            }
        }

        // The blend factor updateFadeTime / fadeTime falls from 1 to 0, so the colour moves from
        // endC to startC: FadeIn goes from EndColor to startColor, FadeOut from startColor to
        // EndColor.
        if (updateFadeTime >= 0) {
            updateFadeTime -= Time.deltaTime;
            Color startC = startColor;
            Color endC = EndColor;
            if (!fadeIn) {
                startC = EndColor;
                endC   = startColor;
            }
            color = startC + ((endC - startC) * updateFadeTime / fadeTime);
            SetBackGroudColor(color);
        }
    }

    /// <summary>
    /// Picks from the whole textures array, so the same texture can come up again.
    /// </summary>
    void SetRandTexture(int index) {
        if (bgRandomOption.Count <= index || !bgRandomOption[index]) {
            return;
        }
        int randIndex = UnityEngine.Random.Range(0, textures.Length);
        renderers[index].material.mainTexture = textures[randIndex];
    }

    /// <summary>
    /// Returns the background with the greatest z; on a tie the earliest index wins, and an empty
    /// list gives 0.
    /// </summary>
    int GetTopBackgoundIndex() {
        int index = 0;
        for (int i = 0; i < backgrounds.Count; i++) {
            if (backgrounds[i].transform.position.z > backgrounds[index].transform.position.z) {
                index = i;
            }
        }
        return index;
    }

    public Color EndColor;
    public Color color;

    /// <summary>
    /// Builds a w by h quad in the XZ plane centred on the origin, with v = 1 on the +z edge so the
    /// texture's top faces the scroll's upper side.
    /// </summary>
    GameObject CreateMesh(
        float w, float h
        , Material appliedMaterial)
    {
        GameObject go   = new GameObject("background");
        Mesh       mesh = new Mesh();
        mesh.name = "Plane";

        float half_w = w / 2f;
        float half_h = h / 2f;


        mesh.vertices = new Vector3[] {
            new Vector3(   -half_w, 0.0f,  half_h)
            , new Vector3( half_w,  0.0f, half_h)
            , new Vector3( -half_w, 0.0f,  -half_h)
            , new Vector3( half_w,  0.0f,  -half_h)
        };

        float prev = 0;
        float next = 1f;
        mesh.uv = new Vector2[] {
            new Vector2(prev, 1),
            new Vector2(next, 1),
            new Vector2(prev, 0),
            new Vector2(next, 0)
        };

        mesh.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
        mesh.Optimize();

        go.AddComponent<MeshFilter>().mesh          = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        meshRenderer.material              = appliedMaterial;
        go.transform.localScale            = new Vector3(1, 1, 1);
        go.transform.position              = new Vector3(0, 0, 0);

        // Uses this object's layer so the quad is drawn by the same camera culling as the
        // controller.
        go.layer = gameObject.layer;
        return go;
    }

    void OnDrawGizmos() {
    }

    /// <summary>
    /// CreateThing sizes each quad from its material's main texture, so every entry needs one.
    /// </summary>
    public   Material[] m_materials;//背景にギミック置くとき
    public   Material[] m_materialsBall;//背景にギミック置くとき
    /// <summary>
    /// Same quad as CreateMesh, but sized from the texture's pixel size in world units, so a 128 by
    /// 64 texture gives a 128 by 64 quad, starting 20 units up in y.
    /// </summary>
    GameObject CreateThing(
            Material appliedMaterial)
    {
        float w = appliedMaterial.mainTexture.width;
        float h = appliedMaterial.mainTexture.height;
        GameObject go   = new GameObject("thing");
        Mesh       mesh = new Mesh();
        mesh.name = "Plane";

        float half_w = w / 2f;
        float half_h = h / 2f;


        mesh.vertices = new Vector3[] {
            new Vector3(    -half_w,0.0f,  half_h)
            , new Vector3(  half_w, 0.0f,  half_h)
            , new Vector3(-half_w,  0.0f,  -half_h)
            , new Vector3( half_w,  0.0f,  -half_h)
        };

        float prev = 0;
        float next = 1f;
        mesh.uv = new Vector2[] {
            new Vector2(prev, 1),
            new Vector2(next, 1),
            new Vector2(prev, 0),
            new Vector2(next, 0)
        };

        mesh.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
        mesh.Optimize();

        go.AddComponent<MeshFilter>().mesh          = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        meshRenderer.material              = appliedMaterial;
        go.transform.localScale            = new Vector3(1, 1, 1);
        go.transform.position              = new Vector3(0, 20, 0);

        go.layer = gameObject.layer;
        return go;
    }
}
