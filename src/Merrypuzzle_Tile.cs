/*
 * A clickable puzzle tile slides one cell toward the free direction stored in moveable when
 * clicked, but only while the grid has started and the game is not paused. It plays a 0.2 s
 * DOTween move. On completion it swaps index entries in the grid's arrays and asks the grid to
 * recompute directions. The static isMoving flag blocks every tile's clicks until that callback
 * runs.
 */
using UnityEngine;
using DG.Tweening;

public class Merrypuzzle_Tile : MonoBehaviour {

	public Vector2 moveable = Vector2.right;//可移动到的位置
	public Merrypuzzle_Grid grid;//网格控制器
	public float space;//间距
	public float tileSize;//瓷砖的大小
	public int index;
	Vector3 scale;
	Vector2 indexMove;

	// Use this for initialization
	void Start () {
		scale = transform.lossyScale;
	}
	//鼠标点击响应事件
	void OnMouseDown () {
		if (!grid.IsStart || Time.timeScale == 0){
			return;
		}
		if (!Merrypuzzle_Grid.isMoving) {
			// A zero moveable means the tile has no free neighbour, so only the refusal sound
			// plays.
			if(moveable != Vector2.zero){
				grid.MakeMoveableTileSound();
				if (moveable.x > 0){
					GoRight();
				}
				if (moveable.x < 0){
					GoLeft();
				}
				if (moveable.y > 0){
					GoUp();
				}
				if (moveable.y < 0){
					GoDown();
				}
			}
			else{
				grid.MakeUnmovableTileSound();
			}
		}
	}
	//让瓷砖向上移动
	void GoUp(){
		// The step is one cell plus gap scaled to world size, e.g. tileSize 1, space 0.1,
		// lossyScale 2 gives 2.2 units.
		Vector3 move = Vector3.up * (tileSize + space) * scale.y;
		

		Go(move);
	}
	//让瓷砖向下移动
	void GoDown(){
		Vector3 move = Vector3.down * (tileSize + space) * scale.y;
		Go (move);
	}
	//让瓷砖向左移动
	void GoLeft(){
		Vector3 move = Vector3.left * (tileSize + space) * scale.x	;
		Go (move);
	}
	//让瓷砖向右移动
	void GoRight(){
		Vector3 move = Vector3.right * (tileSize + space) * scale.x;
		Go (move);
	}
	//让瓷砖移动
	void Go(Vector3 move){
		Vector3 newPos = transform.position + move;
		//开始移动
		Merrypuzzle_Grid.isMoving = true;
		//调用DoTween的API来移动物体并添加动画
		transform.DOMove(newPos,0.2f).OnComplete(UpdateStatus);
	}
	void UpdateStatus(){
		//交换数列的内容
		int rep = grid.indexes[grid.indexes.Length - 1];
		grid.indexes[grid.indexes.Length - 1] = index;
		grid.indexes[grid.invertIndexes[index]] = rep;
		grid.UpdateInverIndexes();

		// Moving up subtracts GRID_SIZE, e.g. 4 on a 4-wide grid, so rows count downward.
		index += (int)moveable.x - grid.GRID_SIZE * (int)moveable.y;
		//调用Grid的方法来更新瓷砖可用的方向
		grid.UpdateStatus();
		//停止移动
		Merrypuzzle_Grid.isMoving = false;
	}
}
