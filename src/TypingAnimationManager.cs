using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Static entry points for typing animations. Each run is a child GameObject under
/// TYPING_STRING_MANAGER, and later calls find it by name.
/// </summary>
public class TypingAnimationManager : MonoBehaviour {//텍스트 출력 애님 매니저(싱글톤 구조)
	
	/*
	외부에서 타이핑 애님을 실행하고, 모든 타이핑 애님은 TYPING_STRING_MANager가 관리함
	
	기본은 일반 호출, 큐쉬로도 실행이 가능함
	일반 호출 : 애님 고유식별자를 계속 생성함=> 트리거를 관리해야함
	
	큐쉬로 호출할때는 그룹코드로 고유식별자가 관리됨.
	같은 그룹코드는 그룹 코드로만 삭제가 가능함
	다른 그룹 코드로는 큐쉬 예약이 가능함
	타이핑 클래스를 그룹코드로 관리하여, 그룹코드를 딕셔너리의 키로 사용하여 순환하도록 함
	*/
	public static int TYPING_STRING_IDENTIFICATION=0;//타이핑 애님 고유식별자
	
	
		/*
	  딕셔너리 클래스 객체를 만들어서 queue와 key를 맵핑하여 관리
	id와 큐를 대칭시킨다
	  */
	public class TYPING_ANIMATION_INFORM_CLASS{
		//각 타이핑 애님의 객체는 이 클래스에 각각 맵핑되고, 이건 큐에서 차례대로 실행시킨다
		public string str;
		public float duration;
		public int mode;
		public bool getNew;
		public Text sceneText;
		
		/// <summary>
		/// Holds the arguments of one queued run until NextTypingAnimationQueue dequeues it.
		/// </summary>
		public TYPING_ANIMATION_INFORM_CLASS(string _str,float _duration,int _mode,bool _getNew, Text _sceneText){
			str=_str;
			duration=_duration;
			mode=_mode;
			getNew=_getNew;
			sceneText=_sceneText;
		}
		
	}
	/// <summary>
	/// A group code is a key only while that group is playing. Its presence means "enqueue behind
	/// the running one"; its absence means "start now".
	/// </summary>
	public static Dictionary<string,Queue> TypingAnimationDictionaryForQueue=new  Dictionary<string, Queue>();//타이핑큐를 관리할 딕셔너리
	

	//static functions
	public static int StartTypingAnimation(string str,float duration,int mode,bool getNew, Text sceneText){//Transform 부모객체에 새 오브젝트 생성한 후에 컴포넌트 등록/ 리턴식별자
		// The manager object is created on demand; its name is the lookup used by SetParent below.
		if(GameObject.Find ("TYPING_STRING_MANAGER")==null){//타이핑스트링매니저 객체가 없을 경우 새로 만듬
			new GameObject("TYPING_STRING_MANAGER");
		}

		// The id is part of the name so StopTypingAnimation and EndTypingAnimation can find this
		// run with GameObject.Find.
		GameObject textAnimationObject=new GameObject("textAnimationObject-"+TYPING_STRING_IDENTIFICATION);//이름 오브젝트 생성후에 식별자 부여
		TypingAnimation anim= textAnimationObject.AddComponent<TypingAnimation>();
		anim.StartAnimation(str,duration,mode,getNew, sceneText,TYPING_STRING_IDENTIFICATION);//일단 자기 식별자도 제공
		textAnimationObject.transform.SetParent(GameObject.Find ("TYPING_STRING_MANAGER").transform);//타이핑애님 매니저 객체의 단계를 관리함
		
		TYPING_STRING_IDENTIFICATION++;
		
		// Returns the id used before the increment. If the counter is 0, the object is
		// "textAnimationObject-0", 0 is returned and the counter becomes 1.
		return TYPING_STRING_IDENTIFICATION-1;//식별자는 1,2,3,4,5,6 순서대로 나가고, 생성 후 -> ++
		
		
	
	}
	/// <summary>
	/// obj must carry a Text component.
	/// </summary>
	public static int StartTypingAnimation(string str,float duration,int mode,bool getNew, GameObject obj){

		return StartTypingAnimation (str,duration,mode,getNew,obj.GetComponent<Text>());
	}
	/// <summary>
	/// Acts only when the object exists and clearText is true; the object itself is not destroyed
	/// here.
	/// </summary>
	public static void StopTypingAnimation(int animationId,bool clearText){
		if(GameObject.Find("textAnimationObject-"+animationId)!=null)
		{
			if(clearText){//클리어텍스트를 하면, 텍스트가 그리는 중이던 문장으로 바뀔수 있다.
				GameObject.Find("textAnimationObject-"+animationId).GetComponent<TypingAnimation>().clearText();//텍스트 정보를 밤할 때는 이걸 키지 말기
			}

		}
	}

	//Dictionary
	public static void StartTypingAnimationQueue(string str, float duration, int mode, bool getNew, Text sceneText, string groupCode){
		if(GameObject.Find ("TYPING_STRING_MANAGER")==null){//타이핑스트링매니저 객체가 없을 경우 새로 만듬
			new GameObject("TYPING_STRING_MANAGER");
		}
		

		// The group is already playing, so this entry waits and starts when the current one hands
		// over to NextTypingAnimationQueue.
		if (TypingAnimationDictionaryForQueue.ContainsKey(groupCode)) {//이미 진행되고 있는 큐일 경우1 : 그룹코드로 관리한다. 큐의 방식은 다름
			Queue queue;
			TypingAnimationDictionaryForQueue.TryGetValue (groupCode, out queue);
			queue.Enqueue(new TYPING_ANIMATION_INFORM_CLASS(str, duration, mode, getNew, sceneText));
		} else {//큐를 넘을 경우 2: 키가 없거나, 이전 아이디 값에서 다른값으로 넘어간 경우
			Queue queue=new Queue();
			queue.Enqueue (new TYPING_ANIMATION_INFORM_CLASS (str, duration, mode, getNew, sceneText));

			// The key must be added before NextTypingAnimationQueue, which reads the queue by
			// group code and dequeues this entry at once.
			TypingAnimationDictionaryForQueue.Add(groupCode, queue);//큐에 값을 추가한 다음에 딕셔너리 값에 추가한다
			NextTypingAnimationQueue(TYPING_STRING_IDENTIFICATION, groupCode);//재귀함수 호출로 시작

		}

		

	}
	public static void StartTypingAnimationQueue(string str,float duration, int mode, bool getNew, GameObject obj, string groupCode){//이게 호출됨. 객체를 넘겨준다면

		StartTypingAnimationQueue (str, duration, mode, getNew, obj.GetComponent<Text>(), groupCode);


	}

	public static void StopTypingAnimationQueue(string groupCode, bool clearText){
		if(TypingAnimationDictionaryForQueue.ContainsKey(groupCode))//만약에 내 아이디 값이 존재한다면
		{
			
			// Removing the key drops all pending entries of the group.
			TypingAnimationDictionaryForQueue.Remove(groupCode);//애님 잔여 회차를 삭제해준다

			if(clearText){//클리어텍스트를 하면, 텍스트가 그리는 중이던 문장으로 바뀔수 있다.
				if(GameObject.Find(groupCode)!=null){//만약 큐의 스크립트가 생성되어 있었다면 해당 텍스트도 강제 청소
					GameObject.Find(groupCode).GetComponent<TypingAnimation>().clearText();//텍스트 정보를 밤할 때는 이걸 키지 말기
				}
			}


		}
	}

	/// <summary>
	/// Destroys only the plain run with this id; group queues are left as they are.
	/// </summary>
	public static void EndTypingAnimation(int identification){//본인의 타이핑 애님을 파괴한다. 큐는 남겨둔다 
		
		Destroy(GameObject.Find("textAnimationObject-"+identification));//파괴/id를 부여해서 관리
		
	}
	public static void NextTypingAnimationQueue(int identification, string groupCode){//큐를 실행한다
		
		Queue queue;
		TypingAnimationDictionaryForQueue.TryGetValue (groupCode, out queue);//그룹코드를 키값으로 사용

		// A group's running object is named by the group code, so the previous run's object is
		// removed before the next one is created.
		Destroy(GameObject.Find(groupCode));//파괴/id를 부여해서 관리
		
		// An empty queue ends the group. Removing the key lets the next StartTypingAnimationQueue
		// with this code start fresh.
		if(queue.Count!=0){
			//다음 애님 정보가 있으면 꺼내서 큐를 넘어간다
			
			TYPING_ANIMATION_INFORM_CLASS info=(TYPING_ANIMATION_INFORM_CLASS)queue.Dequeue();//설정값과 함께 꺼낸다
		
			// Named by the group code rather than an id, so StopTypingAnimationQueue can find it
			// with the code alone.
			GameObject textAnimationObject=new GameObject(groupCode);//이름 오브젝트 생성후에 식별자 부여
			TypingAnimation anim= textAnimationObject.AddComponent<TypingAnimation>();
			anim.StartAnimation(info.str,info.duration,info.mode, info.getNew, info.sceneText,TYPING_STRING_IDENTIFICATION,groupCode);//일단 자기 식별자도 제공
			textAnimationObject.transform.SetParent(GameObject.Find ("TYPING_STRING_MANAGER").transform);//타이핑애님 매니저 객체의 단계를 관리함
			
			// Queued and plain runs draw from one shared id counter.
			TYPING_STRING_IDENTIFICATION++;
			
		}else{//다음 애님이 없을 경우 그룹코드 키값을 없앤다
			TypingAnimationDictionaryForQueue.Remove(groupCode);
		}
		
	}

	
}
