/*
 * Keeps a fixed pool of scenery and character objects, all created once at the origin in Start,
 * and moves some of them ahead of this object when asked instead of creating new ones. The static
 * loadtree flag is the request, and this class only ever clears it; the static prefabno picks one
 * of five layouts. The next Update reads both and repositions the matching pool members around a
 * point 18 units ahead. Each layout keeps its own counter, and all layouts share the grass loader
 * and two alternating grass pairs. A new fog object is created on every handled request.
 */
using UnityEngine;
public class TreeLoad : MonoBehaviour
{
    /// <summary>
    /// Serialized public prefab references. Start copies these into the pool declared below. Fog is
    /// not pooled: Update instantiates it anew each time a request is handled. Every prefab used
    /// must be assigned before Start runs, because instantiating a missing object fails.
    /// </summary>
    public GameObject tree1;
    public GameObject tree2;
    public GameObject tree3;
    public GameObject dog;
    public GameObject Zombie;
    public GameObject GrassLoader;
    public GameObject Grass1;
    public GameObject Grass2;
    public GameObject Bush;
    public GameObject fog;
    /// <summary>
    /// Request flag. When it is true, the next Update places one layout and sets it back to false.
    /// This class only ever assigns false, so the true value has to come from outside. Being
    /// static, it is shared by every TreeLoad instance, and the first instance whose Update sees it
    /// consumes it.
    /// </summary>
    public static bool loadtree;
    /// <summary>
    /// World-space anchor, recomputed at the start of every Update. It is the point distance units
    /// along this object's local forward axis. Grass, fog and some trees and characters are placed
    /// relative to it.
    /// </summary>
    Vector3 throwPosForword;

    private float playerdistance;

    /// <summary>
    /// Forward offset in local units, used to build throwPosForword. TransformPoint applies
    /// rotation and scale, so an object scaled by 2 on z gets an anchor 36 world units ahead, not
    /// 18.
    /// </summary>
    float distance = 18f;

    /// <summary>
    /// First tree set. Start fills slots 1 to 3 from tree2 and slots 4 to 8 from tree3. Update only
    /// ever moves these trees, and only in layouts 2 and 5.
    /// </summary>
    GameObject preLoadedTree1;
    GameObject preLoadedTree2;
    GameObject preLoadedTree3;
    GameObject preLoadedTree4;
    GameObject preLoadedTree5;
    GameObject preLoadedTree6;
    GameObject preLoadedTree7;
    GameObject preLoadedTree8;

    /// <summary>
    /// Second tree set, built from the same prefabs with the same 3/5 split. It is always moved
    /// together with the first set.
    /// </summary>
    GameObject preLoadedTree2_1;
    GameObject preLoadedTree2_2;
    GameObject preLoadedTree2_3;
    GameObject preLoadedTree2_4;
    GameObject preLoadedTree2_5;
    GameObject preLoadedTree2_6;
    GameObject preLoadedTree2_7;
    GameObject preLoadedTree2_8;

    /// <summary>
    /// Grass pool: one loader plus pair A (Grass1, Grass2). Every handled request moves the loader.
    /// Pair A is moved on the requests that do not move pair B.
    /// </summary>
    GameObject preLoadedGrassLoader;
    GameObject preLoadedGrass1;
    GameObject preLoadedGrass2;

    /// <summary>
    /// Pair B, created from the same prefabs as pair A. Alternating between the two pairs leaves
    /// the pair placed on the previous request where it was while the other pair is moved ahead.
    /// </summary>
    GameObject preLoadedGrass2_1;
    GameObject preLoadedGrass2_2;

    /// <summary>
    /// First dog set, placed only by layout 3.
    /// </summary>
    GameObject preLoadedDog1;
    GameObject preLoadedDog2;
    GameObject preLoadedDog3;
    GameObject preLoadedDog4;
    GameObject preLoadedDog5;
    GameObject preLoadedDog6;
    GameObject preLoadedDog7;
    GameObject preLoadedDog8;

    /// <summary>
    /// Second dog set, placed by layout 3 and again by layout 5.
    /// </summary>
    GameObject preLoadedDog2_1;
    GameObject preLoadedDog2_2;
    GameObject preLoadedDog2_3;
    GameObject preLoadedDog2_4;
    GameObject preLoadedDog2_5;
    GameObject preLoadedDog2_6;
    GameObject preLoadedDog2_7;
    GameObject preLoadedDog2_8;

    /// <summary>
    /// First Zombie set, placed by layouts 4 and 5.
    /// </summary>
    GameObject preLoadedMale1;
    GameObject preLoadedMale2;
    GameObject preLoadedMale3;
    GameObject preLoadedMale4;
    GameObject preLoadedMale5;
    GameObject preLoadedMale6;
    GameObject preLoadedMale7;
    GameObject preLoadedMale8;
    /// <summary>
    /// Second Zombie set, placed only by layout 4.
    /// </summary>
    GameObject preLoadedMale2_1;
    GameObject preLoadedMale2_2;
    GameObject preLoadedMale2_3;
    GameObject preLoadedMale2_4;
    GameObject preLoadedMale2_5;
    GameObject preLoadedMale2_6;
    GameObject preLoadedMale2_7;
    GameObject preLoadedMale2_8;

    /// <summary>
    /// Per-layout progress counters: preLoadedGrassNo serves layout 1, and the other four serve
    /// layouts 2 to 5 in order. A value of 1 means that layout has not been handled since Start.
    /// </summary>
    int preLoadedTreeNo = 1;
    int preLoadedGrassNo = 1;
    int preLoadedDogNo = 1;
    int preLoadedMaleZombieNo = 1;
    int preLoadedMaleDogNo = 1;

    /// <summary>
    /// Selects the layout, 1 to 5, for the next request. It is static, so it keeps its value across
    /// scene loads until Start resets it. Update matches no branch for any other value, which
    /// leaves the request pending.
    /// </summary>
    static public int prefabno = 1;


    /// <summary>
    /// Resets the shared and per-instance state, then builds the whole pool at (0,0,0). The pool
    /// holds 16 trees, 5 grass objects, 16 dogs and 16 Zombie objects, 53 in all. Everything exists
    /// up front, so Update only has to change positions. Until a layout moves an object, it stays
    /// at the origin.
    /// </summary>
    void Start()
    {
        

        // Clearing the flag drops any request raised before this object started. Resetting the
        // static prefabno means layout 1 is used unless prefabno is set again afterwards.
        loadtree = false;
        prefabno = 1;
        // Counters go back to 1, so each layout's first-time branch runs again for this instance.
        // That branch is the only one that moves trees and characters.
        preLoadedTreeNo = 1;
        preLoadedGrassNo = 1;
        preLoadedDogNo = 1;
        preLoadedMaleZombieNo = 1;
        preLoadedMaleDogNo = 1;

        //Tree1
        preLoadedTree1 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        // The Euler(90,180,0) rotation given to every tree here is permanent, because Update
        // changes only positions, never rotations.
        preLoadedTree2 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree3 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree4 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree5 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree6 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree7 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree8 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        //Tree2
        preLoadedTree2_1 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_2 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_3 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_4 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_5 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_6 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_7 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_8 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;

        //Grass
        preLoadedGrassLoader = Instantiate(GrassLoader, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass1 = Instantiate(Grass1, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass2 = Instantiate(Grass2, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        preLoadedGrass2_1 = Instantiate(Grass1, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass2_2 = Instantiate(Grass2, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        //Dog
        preLoadedDog1 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        // Random.Range with int arguments excludes the upper bound, so this name is a number from
        // 100 to 199. Every dog and Zombie gets a number from its own range, and no ranges
        // overlap: dog 2 starts at 201, dog 4 at 500, and so on. As a result, no two pooled
        // characters share a name.
        preLoadedDog1.name = Random.Range(100, 200).ToString();
        preLoadedDog2 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2.name = Random.Range(201, 300).ToString();
        preLoadedDog3 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog3.name = Random.Range(301, 400).ToString();
        preLoadedDog4 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog4.name = Random.Range(500, 600).ToString();
        preLoadedDog5 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog5.name = Random.Range(700, 800).ToString();
        preLoadedDog6 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog6.name = Random.Range(900, 1000).ToString();
        preLoadedDog7 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog7.name = Random.Range(1100, 1200).ToString();
        preLoadedDog8 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog8.name = Random.Range(1300, 1400).ToString();


        // The second dog set continues the same naming scheme, with ranges from 1500 up to 2999.
        preLoadedDog2_1 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_1.name = Random.Range(1500, 1600).ToString();
        preLoadedDog2_2 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_2.name = Random.Range(1700, 1800).ToString();
        preLoadedDog2_3 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_3.name = Random.Range(1900, 2000).ToString();
        preLoadedDog2_4 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_4.name = Random.Range(2100, 2200).ToString();
        preLoadedDog2_5 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_5.name = Random.Range(2300, 2400).ToString();
        preLoadedDog2_6 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_6.name = Random.Range(2500, 2600).ToString();
        preLoadedDog2_7 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_7.name = Random.Range(2700, 2800).ToString();
        preLoadedDog2_8 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_8.name = Random.Range(2900, 3000).ToString();

        //Male
        preLoadedMale1 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        // Zombie names start at 4100. The first set stays below 4900 and the second set uses 5100
        // to 5899, so they never clash with the dog numbers, which stay below 3000.
        preLoadedMale1.name = Random.Range(4100, 4200).ToString();
        preLoadedMale2 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2.name = Random.Range(4200, 4300).ToString();
        preLoadedMale3 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale3.name = Random.Range(4301, 4400).ToString();
        preLoadedMale4 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale4.name = Random.Range(4401, 4500).ToString();
        preLoadedMale5 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale5.name = Random.Range(4501, 4600).ToString();
        preLoadedMale6 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale6.name = Random.Range(4601, 4700).ToString();
        preLoadedMale7 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale7.name = Random.Range(4701, 4800).ToString();
        preLoadedMale8 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale8.name = Random.Range(4801, 4900).ToString();


        preLoadedMale2_1 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_1.name = Random.Range(5100, 5200).ToString();
        preLoadedMale2_2 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_2.name = Random.Range(5200, 5300).ToString();
        preLoadedMale2_3 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_3.name = Random.Range(5301, 5400).ToString();
        preLoadedMale2_4 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_4.name = Random.Range(5401, 5500).ToString();
        preLoadedMale2_5 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_5.name = Random.Range(5501, 5600).ToString();
        preLoadedMale2_6 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_6.name = Random.Range(5601, 5700).ToString();
        preLoadedMale2_7 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_7.name = Random.Range(5701, 5800).ToString();
        preLoadedMale2_8 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_8.name = Random.Range(5801, 5900).ToString();
    }



    /// <summary>
    /// Runs every frame but does work only while loadtree is true. prefabno picks the branch, and
    /// then that layout's counter picks the sub-branch. Every handled sub-branch ends by clearing
    /// loadtree, so one request places exactly one layout. Offsets are added on world axes: x
    /// shifts sideways and z pushes ahead, whatever way this object faces. Only the anchor itself
    /// follows the object's rotation.
    /// </summary>
    void Update()
    {
        // Computed every frame, before the flag check. Example: with this object at (10,0,100), no
        // rotation and unit scale, the anchor is (10,0,118). The fog then lands at z 148, the
        // loader at z 123, Grass1 at z 133 and Grass2 at z 138.
        throwPosForword = gameObject.transform.TransformPoint(Vector3.forward * distance);
        // If prefabno is outside 1 to 5, no branch below matches and loadtree stays true. The
        // request is then retried every frame until prefabno changes.
        if (loadtree)
        {
            // Layout 1 moves grass and fog only. Its counter simply toggles 1, 2, 1, 2, so pair A
            // and pair B take turns on successive requests.
            if (prefabno == 1)
            {
                if (preLoadedGrassNo == 1)
                {
                    // A new fog object is instantiated 30 units beyond the anchor on every handled
                    // request, in every layout. This class keeps no reference to it.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    // The loader always goes 5 units ahead of the anchor at y 0. Grass1 always
                    // sits at y -2.227601 and Grass2 at y 0.45, in every branch.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // The next layout-1 request takes the else branch and moves pair B.
                    preLoadedGrassNo = 2;
                }
                else
                {
                    // Same placement as above, except pair B is moved. Pair A stays where the
                    // previous request left it.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // Back to 1, so pair A is used next.
                    preLoadedGrassNo = 1;
                }
                // Cleared for both sub-branches. The following prefabno == 2 test is a separate
                // if, but it cannot match while prefabno is 1.
                loadtree = false;
            }
            // Layouts 2 to 5 share one counter pattern. A value of 1 places the full layout and
            // moves the counter to 2. After that the counter alternates 2, 3, 2: value 2 moves
            // only pair B, and value 3 moves only pair A. Only Start sets a counter back to 1, so
            // a layout's trees or characters move once per Start unless another layout's first
            // branch moves them.
            if (prefabno == 2)
            {
                // First request for layout 2: both tree sets and pair A are moved ahead.
                if (preLoadedTreeNo == 1)
                {
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));


                    //Tree1
                    preLoadedTree1.transform.position = new Vector3(transform.position.x + Random.Range(-30f, 30f), 5.47f, transform.position.z + Random.Range(35f, 50f));
                    // Subtracting the random value mirrors the range, so this tree ends up between
                    // 3 and 35 units on the negative-x side of this object. In both sets, slots 1
                    // to 6 are offset from this object's own position at y 5.47. Slots 7 and 8 are
                    // offset from the anchor at y 5.
                    preLoadedTree2.transform.position = new Vector3(transform.position.x - Random.Range(3f, 35f), 5.47f, transform.position.z + Random.Range(30f, 50f));
                    preLoadedTree3.transform.position = new Vector3(transform.position.x + Random.Range(-26f, 28f), 5.47f, transform.position.z + Random.Range(35f, 60f));
                    preLoadedTree4.transform.position = new Vector3(transform.position.x + Random.Range(-19f, 30f), 5.47f, transform.position.z + Random.Range(25f, 60f));
                    preLoadedTree5.transform.position = new Vector3(transform.position.x + Random.Range(-25f, 15f), 5.47f, transform.position.z + Random.Range(30f, 60f));
                    preLoadedTree6.transform.position = new Vector3(transform.position.x + Random.Range(-5f, 25f), 5.47f, transform.position.z + Random.Range(45f, 55f));
                    // Example: Random.Range(-15, 25) returning -15 puts this tree 15 units on the
                    // +x side of the anchor, and 25 puts it 25 units on the -x side. The span is
                    // therefore anchor.x - 25 to anchor.x + 15.
                    preLoadedTree7.transform.position = new Vector3(throwPosForword.x - Random.Range(-15f, 25f), 5, throwPosForword.z + Random.Range(30f, 65f));
                    preLoadedTree8.transform.position = new Vector3(throwPosForword.x - Random.Range(-10f, 20f), 5, throwPosForword.z + Random.Range(35f, 55f));
                    //Tree2
                    preLoadedTree2_1.transform.position = new Vector3(transform.position.x + Random.Range(-20f, 10f), 5.47f, transform.position.z + Random.Range(45f, 70f));
                    // In the second set, the z ranges start at 40 or more and reach up to 85. They
                    // lie generally deeper than the first set's, whose widest range goes to 65.
                    preLoadedTree2_2.transform.position = new Vector3(transform.position.x - Random.Range(-3f, 25f), 5.47f, transform.position.z + Random.Range(40f, 70f));
                    preLoadedTree2_3.transform.position = new Vector3(transform.position.x + Random.Range(-26f, 28f), 5.47f, transform.position.z + Random.Range(45f, 80f));
                    preLoadedTree2_4.transform.position = new Vector3(transform.position.x + Random.Range(-15f, 30f), 5.47f, transform.position.z + Random.Range(45f, 80f));
                    preLoadedTree2_5.transform.position = new Vector3(transform.position.x + Random.Range(-35f, 15f), 5.47f, transform.position.z + Random.Range(50f, 80f));
                    preLoadedTree2_6.transform.position = new Vector3(transform.position.x + Random.Range(-25f, 25f), 5.47f, transform.position.z + Random.Range(55f, 85f));
                    // Tree 2_7 always lands on the -x side of the anchor, between 5 and 25 units
                    // away. Tree 2_8's range of -30 to 20 is subtracted, placing it from 20 units
                    // on the -x side to 30 units on the +x side.
                    preLoadedTree2_7.transform.position = new Vector3(throwPosForword.x - Random.Range(5f, 25f), 5, throwPosForword.z + Random.Range(50f, 85f));
                    preLoadedTree2_8.transform.position = new Vector3(throwPosForword.x - Random.Range(-30f, 20f), 5, throwPosForword.z + Random.Range(45f, 75f));
                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    // Pair A moves with the trees here, so the next request, at counter 2, moves
                    // pair B instead.
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Setting 2 rather than 1 makes this full placement a one-time step for layout
                    // 2.
                    preLoadedTreeNo = 2;
                    // Cleared so the trees are not re-randomised on the following frame.
                    loadtree = false;
                }
                else if (preLoadedTreeNo == 2)
                {
                    // Counter 2: only the loader, fog and pair B move. The trees stay where the
                    // first request put them.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    //Grass
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Going to 3 makes the next request move pair A again.
                    preLoadedTreeNo = 3;
                    loadtree = false;
                }
                else
                {
                    // Counter 3, or any value other than 1 or 2: pair A is moved ahead. The
                    // counter then returns to 2, so pair B goes next.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    preLoadedTreeNo = 2;
                    loadtree = false;
                }
            }
            else if (prefabno == 3)
            {
                // Layout 3 moves both dog sets plus pair A on its first request, then alternates
                // the grass pairs on later requests.
                if (preLoadedDogNo == 1)
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);

                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    //Dog
                    preLoadedDog1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(30f, 35f));
                    // Dog placement mixes two references. Slots 1 to 4 of each set are offset from
                    // this object's position, and slots 5 to 8 from the anchor 18 units ahead, all
                    // at y 0. Example: with this object at x 10, dog 2 lands between x -15 and x
                    // 5, because 5 to 25 is subtracted.
                    preLoadedDog2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(30f, 45f));
                    preLoadedDog3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(30f, 40f));
                    preLoadedDog4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(25f, 30f));
                    // Dogs 5 to 8 share identical ranges: 0 to 15 units on the +x side and 35 to
                    // 55 units ahead of the anchor. They can therefore land close to one another.
                    preLoadedDog5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog6.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog7.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));


                    // The second dog set keeps the first set's x ranges. Several of its z ranges
                    // differ, such as 35 to 50 for slot 4 instead of 25 to 30.
                    preLoadedDog2_1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(30f, 35f));
                    preLoadedDog2_2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(35f, 45f));
                    preLoadedDog2_3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(30f, 40f));
                    preLoadedDog2_4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(35f, 50f));
                    preLoadedDog2_5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(45f, 55f));
                    preLoadedDog2_6.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog2_7.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(31f, 55f));
                    preLoadedDog2_8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(30f, 55f));
                    // From here on, layout 3 only alternates the grass pairs. The dogs keep these
                    // positions unless layout 5's first request moves the second set.
                    preLoadedDogNo = 2;
                    loadtree = false;
                }
                else if (preLoadedDogNo == 2)
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair A is next.
                    preLoadedDogNo = 3;
                    loadtree = false;
                }
                else
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair B is next.
                    preLoadedDogNo = 2;
                    loadtree = false;
                }


            }
            else if (prefabno == 4)
            {
                // Layout 4 moves both Zombie sets plus pair A on its first request. Zombies 6 and
                // 7 reuse the exact ranges of zombies 4 and 2, and zombie 8 reuses those of zombie
                // 5, so those pairs can end up near each other.
                if (preLoadedMaleZombieNo == 1)
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);

                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    //Male
                    preLoadedMale1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(24f, 35f));
                    preLoadedMale2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(20f, 45f));
                    preLoadedMale3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(30f, 40f));
                    preLoadedMale4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(15f, 30f));
                    // Zombies 5 and 8 are the only ones in the first set offset from the anchor.
                    // The rest use this object's own position with z offsets as low as 15, so they
                    // can appear closer than the anchor itself.
                    preLoadedMale5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedMale6.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(15f, 30f));
                    preLoadedMale7.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(20f, 45f));
                    preLoadedMale8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));

                    // The second set uses this object's position for slots 1 to 4, 6 and 7. Its z
                    // offsets start at 30 or more, placing it generally further ahead than the
                    // first set.
                    preLoadedMale2_1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(34f, 45f));
                    preLoadedMale2_2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(30f, 45f));
                    preLoadedMale2_3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(40f, 45f));
                    preLoadedMale2_4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(35f, 40f));
                    preLoadedMale2_5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(45f, 55f));
                    preLoadedMale2_6.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(35f, 50f));
                    preLoadedMale2_7.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(40f, 45f));
                    preLoadedMale2_8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));

                    // As in the other layouts, the counter skips past 1. These Zombie positions
                    // stay fixed unless layout 5's first request moves the first set.
                    preLoadedMaleZombieNo = 2;
                    loadtree = false;
                }
                else if (preLoadedMaleZombieNo == 2)
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair A is next.
                    preLoadedMaleZombieNo = 3;
                    loadtree = false;
                }
                else
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair B is next.
                    preLoadedMaleZombieNo = 2;
                    loadtree = false;
                }


            }
            else if (prefabno == 5)
            {
                // Layout 5's first request moves the most objects: both tree sets, the first
                // Zombie set, the second dog set and pair A. That is 34 pooled objects besides the
                // loader, plus a new fog.
                if (preLoadedMaleDogNo == 1)
                {
                    // The fog and grass placement matches the other layouts.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);

                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    //Tree1
                    preLoadedTree1.transform.position = new Vector3(transform.position.x + Random.Range(-30f, 30f), 5.47f, transform.position.z + Random.Range(35f, 50f));
                    // These tree ranges repeat layout 2's exactly. If layout 2 already ran, the
                    // trees jump to new random spots around the current position.
                    preLoadedTree2.transform.position = new Vector3(transform.position.x - Random.Range(3f, 35f), 5.47f, transform.position.z + Random.Range(30f, 50f));
                    preLoadedTree3.transform.position = new Vector3(transform.position.x + Random.Range(-26f, 28f), 5.47f, transform.position.z + Random.Range(35f, 60f));
                    preLoadedTree4.transform.position = new Vector3(transform.position.x + Random.Range(-19f, 30f), 5.47f, transform.position.z + Random.Range(25f, 60f));
                    preLoadedTree5.transform.position = new Vector3(transform.position.x + Random.Range(-25f, 15f), 5.47f, transform.position.z + Random.Range(30f, 60f));
                    preLoadedTree6.transform.position = new Vector3(transform.position.x + Random.Range(-5f, 25f), 5.47f, transform.position.z + Random.Range(45f, 55f));
                    preLoadedTree7.transform.position = new Vector3(throwPosForword.x - Random.Range(-15f, 25f), 5, throwPosForword.z + Random.Range(30f, 65f));
                    preLoadedTree8.transform.position = new Vector3(throwPosForword.x - Random.Range(-10f, 20f), 5, throwPosForword.z + Random.Range(35f, 55f));
                    //Tree2
                    preLoadedTree2_1.transform.position = new Vector3(transform.position.x + Random.Range(-20f, 10f), 5.47f, transform.position.z + Random.Range(45f, 70f));
                    preLoadedTree2_2.transform.position = new Vector3(transform.position.x - Random.Range(-3f, 25f), 5.47f, transform.position.z + Random.Range(40f, 70f));
                    preLoadedTree2_3.transform.position = new Vector3(transform.position.x + Random.Range(-26f, 28f), 5.47f, transform.position.z + Random.Range(45f, 80f));
                    preLoadedTree2_4.transform.position = new Vector3(transform.position.x + Random.Range(-15f, 30f), 5.47f, transform.position.z + Random.Range(45f, 80f));
                    preLoadedTree2_5.transform.position = new Vector3(transform.position.x + Random.Range(-35f, 15f), 5.47f, transform.position.z + Random.Range(50f, 80f));
                    preLoadedTree2_6.transform.position = new Vector3(transform.position.x + Random.Range(-25f, 25f), 5.47f, transform.position.z + Random.Range(55f, 85f));
                    preLoadedTree2_7.transform.position = new Vector3(throwPosForword.x - Random.Range(5f, 25f), 5, throwPosForword.z + Random.Range(50f, 85f));
                    preLoadedTree2_8.transform.position = new Vector3(throwPosForword.x - Random.Range(-30f, 20f), 5, throwPosForword.z + Random.Range(45f, 75f));
                    //Male
                    preLoadedMale1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(24f, 35f));
                    // The first Zombie set gets the same ranges as in layout 4. The second Zombie
                    // set and the first dog set are not touched by this layout.
                    preLoadedMale2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(20f, 45f));
                    preLoadedMale3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(30f, 40f));
                    preLoadedMale4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(15f, 30f));
                    preLoadedMale5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedMale6.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(15f, 30f));
                    preLoadedMale7.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(20f, 45f));
                    preLoadedMale8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));

                    //Dog
                    preLoadedDog2_1.transform.position = new Vector3(transform.position.x + Random.Range(0f, 30f), 0, transform.position.z + Random.Range(24f, 35f));
                    // Here the second dog set follows the Zombie ranges, for example z 24 to 35
                    // for slot 1 and 15 to 30 for slot 4, not the ranges layout 3 gives it.
                    preLoadedDog2_2.transform.position = new Vector3(transform.position.x - Random.Range(5f, 25f), 0, transform.position.z + Random.Range(20f, 45f));
                    preLoadedDog2_3.transform.position = new Vector3(transform.position.x + Random.Range(10f, 20f), 0, transform.position.z + Random.Range(30f, 40f));
                    preLoadedDog2_4.transform.position = new Vector3(transform.position.x - Random.Range(0f, 10f), 0, transform.position.z + Random.Range(15f, 30f));
                    preLoadedDog2_5.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog2_6.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog2_7.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));
                    preLoadedDog2_8.transform.position = new Vector3(throwPosForword.x + Random.Range(0f, 15f), 0, throwPosForword.z + Random.Range(35f, 55f));

                    // Later layout-5 requests alternate pair B and pair A, as in the other
                    // layouts.
                    preLoadedMaleDogNo = 2;
                    loadtree = false;
                }
                else if (preLoadedMaleDogNo == 2)
                {

                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair A is next.
                    preLoadedMaleDogNo = 3;
                    loadtree = false;
                }
                else
                {
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    //Grass
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Pair B is next.
                    preLoadedMaleDogNo = 2;
                    loadtree = false;
                }


            }

        }
    }

}
