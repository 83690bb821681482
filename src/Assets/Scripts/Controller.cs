/*
 * Drives the player: keyboard keys or UI calls set a direction and jumps, FixedUpdate applies the
 * horizontal speed, and collisions and triggers track grounding, ladders, battery pickups and
 * deaths. BatteryLifes is a static energy pool that pickups raise and block building spends, and
 * Update mirrors it into a text counter and a four-level icon. The static player reference is set
 * in Start and used by other scripts and by Die, which either ends the run or respawns at the last
 * checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Controller : MonoBehaviour
{

    public float Speed;
    public float jumpPower;
    public float time1;

    private Rigidbody2D rb2d;
    public int directionInput; //Saves direction
    public bool facingRight = true; //Saves side
    /// <summary>
    /// Static so it survives scene reloads and keeps counting run-ending deaths toward the next ad.
    /// </summary>
    private static int advCount;

    public bool grounded;
    public bool TakingBattery;
    public bool Jumped;

    /// <summary>
    /// Static energy pool shared with the UI; spending can push it below zero, and Update clamps it
    /// back to 0.
    /// </summary>
    public static double BatteryLifes;
    public static GameObject player;

    public Object Block;
    public Text BatteryUIText;
    public Sprite batteryUI0, batteryUI1, batteryUI2, batteryUI3;

    public AudioClip Walking, Jumping, PickupBattery, BlockIn;    

    // Start is called before the first frame update
    void Start()
    {

        if (PlayerPrefs.GetString("NoAds") != "yes"){
          Advertisement.Initialize("YOUR_GAME_ID", false);
        }

        BatteryLifes = 50;
        
        player = gameObject;

        rb2d = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {

        // Half-second lock after a pickup, so battery triggers touched within that window add
        // nothing.
        if (TakingBattery){
            time1 += Time.deltaTime;
            if (time1 > 0.5){
                TakingBattery = false;
                time1 = 0;
            }
        }

        if (BatteryLifes < 0){
            BatteryLifes = 0;
        }


        if (Input.GetKeyDown(KeyCode.E)){
           BuildBlock("build");
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            Move(1);
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            Move(0);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            Move(-1);
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            Move(0);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            Jump(true);
        }
        
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Jump(true);
        }

        // Flip toggles facingRight, so each of these fires once per change of direction, and the x
        // scale sign then tells BuildBlock and Blaster which way the player faces.
        if (directionInput > 0 && facingRight) //If we move to the right side
        {
            Flip();
        }

        if (directionInput < 0 && !facingRight) //If we move to the left side
        {
            Flip();
        }

        // The single AudioSource only gets a new clip when idle, so a pickup or block sound
        // already playing finishes before footsteps or jump sounds take over.
        if (GetComponent<Animator>().GetBool("walking") && !Jumped && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = Walking;
            GetComponent<AudioSource>().Play();
        }

        if (!GetComponent<Animator>().GetBool("walking") && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = null;
            GetComponent<AudioSource>().Stop();
        }

        if (Jumped && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = Jumping;
            GetComponent<AudioSource>().Play();
        }

        if (!Jumped && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = null;
            GetComponent<AudioSource>().Stop();
        }

        // Turns the on-screen navigation control toward -90 or 90 degrees at 20 degrees per second
        // to show the direction; stopping snaps it back to 0.
        if (directionInput == 1 && GameObject.Find("Navigation").GetComponent<RectTransform>().rotation != Quaternion.Euler(0f, 0f, -90f)){
          GameObject.Find("Navigation").GetComponent<RectTransform>().rotation = Quaternion.RotateTowards(GameObject.Find("Navigation").GetComponent<RectTransform>().rotation, Quaternion.Euler(0f, 0f, -90f), Time.deltaTime * 20);

        }

        if (directionInput == -1 && GameObject.Find("Navigation").GetComponent<RectTransform>().rotation != Quaternion.Euler(0f, 0f, 90f)){
          GameObject.Find("Navigation").GetComponent<RectTransform>().rotation = Quaternion.RotateTowards(GameObject.Find("Navigation").GetComponent<RectTransform>().rotation, Quaternion.Euler(0f, 0f, 90f), Time.deltaTime * 20);

        }

        if (directionInput == 0 && GameObject.Find("Navigation").GetComponent<RectTransform>().rotation != Quaternion.Euler(0f, 0f, 0f)){
          GameObject.Find("Navigation").GetComponent<RectTransform>().rotation = Quaternion.Euler(0f, 0f, 0f);
        }

        BatteryUIText.text = BatteryLifes.ToString("N0");

        // Exact matches occur only at the ends of CameraChangeColor's fade, so the text switches
        // contrast once a fade completes.
        if (GameObject.FindWithTag("MainCamera").GetComponent<Camera>().backgroundColor == new Color32(202, 202, 202, 0)){
          BatteryUIText.color = new Color32(36, 36, 36, 255);
        }

        if (GameObject.FindWithTag("MainCamera").GetComponent<Camera>().backgroundColor == new Color32(36, 36, 36, 0)){
          BatteryUIText.color = new Color32(202, 202, 202, 255);
        }

        // Thresholds: 77 and up shows full, 33 to 76 two bars, 1 to 32 one bar, 0 empty; the
        // starting value of 50 shows batteryUI2.
        if (BatteryLifes >= 77){
          GameObject.Find("BatteryImageUI").GetComponent<Image>().sprite = batteryUI3;
        }

        if (BatteryLifes <= 76 && BatteryLifes >= 33){
          GameObject.Find("BatteryImageUI").GetComponent<Image>().sprite = batteryUI2;
        }

        if (BatteryLifes <= 32 && BatteryLifes > 0){
          GameObject.Find("BatteryImageUI").GetComponent<Image>().sprite = batteryUI1;
        }

        if (BatteryLifes == 0){
          GameObject.Find("BatteryImageUI").GetComponent<Image>().sprite = batteryUI0;
        }
    }

    void FixedUpdate()
    {

        rb2d.velocity = new Vector2(Speed * directionInput, rb2d.velocity.y);

    }

    public void Move(int InputAxis)
    {

        directionInput = InputAxis;

        GetComponent<Animator>().SetBool("walking", true);

        if (InputAxis == 0){
        GetComponent<Animator>().SetBool("walking", false);
        }
    }

    public void Jump(bool isJump)
    {

        // Only a grounded player jumps; ladder triggers keep grounded true with jumpPower 3, so
        // repeated jumps climb.
        if (grounded)
        {
                rb2d.velocity = new Vector2(rb2d.velocity.x, jumpPower);
                isJump = grounded;
                // Starts CameraFollow's zoom-out and the jump sound in Update; Jumped clears on
                // landing on a Grounded collider.
                CameraFollow.jumped = true;
                Jumped = true;
        }

    }

    private void Flip()
    {

        facingRight = !facingRight; // change facing side

        Vector3 curScale = transform.localScale;

        curScale.x *= -1;

        transform.localScale = curScale; //flip side

    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if(col.gameObject.tag == "Grounded")
        {
            grounded = true;
            Jumped = false;
        }

        if(col.gameObject.tag == "KillObject")
        {
            Die();
        }

    }
    
    void OnCollisionStay2D(Collision2D col)
    {

        if(col.gameObject.tag == "Grounded")
        {
            grounded = true;
        }

    }

    /// <summary>
    /// Leaving one Grounded collider clears grounding even if another is still touched;
    /// OnCollisionStay2D sets it again on the next physics step.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {

        if(col.gameObject.tag == "Grounded")
        {
            grounded = false;
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Ladder"){
        jumpPower = 3f;
        grounded = true;
        }

        if (col.gameObject.tag == "Battery" && !TakingBattery){
        // Integer Random.Range excludes the upper bound, so a pickup adds 25 to 39.
        BatteryLifes += Random.Range(25, 40);
        TakingBattery = true;
        GetComponent<AudioSource>().clip = PickupBattery;
        GetComponent<AudioSource>().Play();
        }

    }

    void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "Ladder"){
        jumpPower = 3f;
        grounded = true;
        }

    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "Ladder"){
        jumpPower = 2f;
        grounded = false;
        }

    }

    public static void Die()
    {
        // A point of (0,0) means no checkpoint yet, so the run ends: the camera sinks and the
        // pause menu opens. Each such death bumps advCount and compares it with a fresh draw of 5
        // to 7, and after an ad attempt the count resets even if no ad was ready.
        if (CheckPoint.point == new Vector2(0f, 0f)){
          CameraFollow.die = true;
          Buttons.died = true;
          if (PlayerPrefs.GetString("NoAds") != "yes"){
            advCount++;
            if (advCount >= Random.Range(5, 8)){
              if (Advertisement.IsReady()){
              Advertisement.Show();
              }
              advCount = 0;
            }
          }
          
        }
        else if (CheckPoint.point != new Vector2(0f, 0f)){
          // Respawns 0.1 units above the checkpoint and restarts the fade to white.
          player.transform.position = CheckPoint.point + new Vector2(0f, 0.1f);
          CameraChangeColor.toWhite = true;
        }
       }

       public void BuildBlock(string act){

         // Needs more than 30 energy and costs 25 to 39, so building at 31 can leave -8, which
         // Update then clamps to 0.
         if (grounded && act == "build" && BatteryLifes > 30){
         if (player.transform.localScale.x > 0){
           Instantiate(Block, new Vector3(player.transform.position.x + 0.2f, player.transform.position.y - 0.1074893f, 0), Quaternion.identity);}
         if (player.transform.localScale.x < 0){
           Instantiate(Block, new Vector3(player.transform.position.x - 0.2f, player.transform.position.y - 0.1074893f, 0), Quaternion.identity);}
         BatteryLifes -= Random.Range(25, 40);
         GetComponent<AudioSource>().clip = BlockIn;
         GetComponent<AudioSource>().Play();
         }

       }

    }
