using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the level: the mesh of grid cells (a Grid each, with row, col and Busy) under "-Meshes",
/// and the level's balls under "-Ball". Rows are offset: odd rows sit half a ball to the right and
/// hold one cell less.
/// </summary>
public class creatorBall : MonoBehaviour
{
    public static creatorBall Instance;

    public GameObject ball;
    public GameObject Meshes;
    public GameObject Balls;

    public int columns = 11;
    public int rows = 12;
    public float ballWidth = 0.6f;
    public float rowHeight = 0.52f;
    /// <summary>The centre of cell (0, 0).</summary>
    public Vector3 firstCell = new Vector3(-3f, 4.6f, 0f);

    private Grid[,] cells;

    void Awake()
    {
        Instance = this;
    }

    public float LeftBorder
    {
        get { return firstCell.x; }
    }

    public float RightBorder
    {
        get { return firstCell.x + (columns - 1) * ballWidth; }
    }

    public Vector3 CellPosition(int row, int col)
    {
        return firstCell + new Vector3(col * ballWidth + (row % 2 == 1 ? ballWidth / 2f : 0f), -row * rowHeight, 0f);
    }

    /// <summary>
    /// Creates the cells and the balls of LevelData.map.
    /// </summary>
    public void CreateLevel()
    {
        cells = new Grid[rows, columns];
        for (int row = 0; row < rows; row++)
        {
            for (int col = 0; col < columns - row % 2; col++)
            {
                GameObject cell = new GameObject("Mesh");
                cell.tag = "Mesh";
                cell.transform.SetParent(Meshes.transform);
                cell.transform.position = CellPosition(row, col);
                Grid grid = cell.AddComponent<Grid>();
                grid.row = row;
                grid.col = col;
                cells[row, col] = grid;
            }
        }
        for (int row = 0; row < LevelData.map.Count && row < rows; row++)
        {
            for (int col = 0; col < LevelData.map[row].Length && col < columns - row % 2; col++)
            {
                if (LevelData.map[row][col] != 0)
                {
                    GameObject b = createBall(cells[row, col].transform.position, (BallColor)LevelData.map[row][col]);
                    Settle(b, cells[row, col]);
                }
            }
        }
    }

    public GameObject createBall(Vector3 position, BallColor color)
    {
        GameObject b = Instantiate(ball, position, Quaternion.identity) as GameObject;
        // Each ball's name is its own: the boosters tell a ball apart from a giant ball's neighbours by name.
        b.name = "ball" + b.GetInstanceID();
        b.layer = LayerMask.NameToLayer("Ball");
        b.GetComponent<ColorBallScript>().SetColor(color);
        return b;
    }

    /// <summary>
    /// Puts a ball into a cell: it stops, stops being a shot, and waits there to be hit.
    /// </summary>
    public void Settle(GameObject b, Grid cell)
    {
        b.transform.SetParent(Balls.transform);
        b.transform.position = cell.transform.position;
        cell.Busy = b;
        b.GetComponent<ball>().mesh = cell.gameObject;
        b.GetComponent<ball>().newBall = false;
        b.GetComponent<ball>().enabled = false;
        Rigidbody2D body = b.GetComponent<Rigidbody2D>();
        body.velocity = Vector2.zero;
        body.simulated = false;
    }

    public void EnableGridColliders()
    {
        foreach (Transform child in Balls.transform)
        {
            BoxCollider2D box = child.GetComponent<BoxCollider2D>();
            if (box != null)
            {
                box.enabled = true;
            }
        }
    }

    public Grid Cell(int row, int col)
    {
        if (cells == null || row < 0 || row >= rows || col < 0 || col >= columns)
        {
            return null;
        }
        return cells[row, col];
    }

    /// <summary>
    /// The cells around a cell: two beside it and two above and below, shifted by the row's offset.
    /// </summary>
    public List<Grid> Neighbours(Grid cell)
    {
        int shift = cell.row % 2 == 1 ? 0 : -1;
        List<Grid> result = new List<Grid>();
        int[,] around = new int[,] { { 0, -1 }, { 0, 1 }, { -1, shift }, { -1, shift + 1 }, { 1, shift }, { 1, shift + 1 } };
        for (int i = 0; i < 6; i++)
        {
            Grid next = Cell(cell.row + around[i, 0], cell.col + around[i, 1]);
            if (next != null)
            {
                result.Add(next);
            }
        }
        return result;
    }

    /// <summary>
    /// The free cell nearest to a position among those a ball can stick to: the top row, or next to a
    /// ball.
    /// </summary>
    public Grid NearestFreeCell(Vector3 position)
    {
        Grid best = null;
        float bestDistance = float.MaxValue;
        foreach (Grid cell in cells)
        {
            if (cell == null || cell.Busy != null)
            {
                continue;
            }
            bool holds = cell.row == 0 || Neighbours(cell).Exists(n => n.Busy != null);
            float distance = Vector2.Distance(cell.transform.position, position);
            if (holds && distance < bestDistance)
            {
                best = cell;
                bestDistance = distance;
            }
        }
        return best;
    }

    /// <summary>
    /// The balls joined to the one in this cell through neighbours of the same tag, itself included.
    /// </summary>
    public List<GameObject> FindGroup(Grid start)
    {
        List<GameObject> group = new List<GameObject>();
        if (start == null || start.Busy == null)
        {
            return group;
        }
        string tag = start.Busy.tag;
        List<Grid> open = new List<Grid> { start };
        HashSet<Grid> seen = new HashSet<Grid> { start };
        while (open.Count > 0)
        {
            Grid cell = open[open.Count - 1];
            open.RemoveAt(open.Count - 1);
            group.Add(cell.Busy);
            foreach (Grid next in Neighbours(cell))
            {
                if (next.Busy != null && next.Busy.tag == tag && seen.Add(next))
                {
                    open.Add(next);
                }
            }
        }
        return group;
    }

    /// <summary>
    /// The cells whose balls no longer hang from the top row through other balls.
    /// </summary>
    public List<Grid> FindFloating()
    {
        HashSet<Grid> held = new HashSet<Grid>();
        List<Grid> open = new List<Grid>();
        for (int col = 0; col < columns; col++)
        {
            Grid top = Cell(0, col);
            if (top != null && top.Busy != null && held.Add(top))
            {
                open.Add(top);
            }
        }
        while (open.Count > 0)
        {
            Grid cell = open[open.Count - 1];
            open.RemoveAt(open.Count - 1);
            foreach (Grid next in Neighbours(cell))
            {
                if (next.Busy != null && held.Add(next))
                {
                    open.Add(next);
                }
            }
        }
        List<Grid> floating = new List<Grid>();
        foreach (Grid cell in cells)
        {
            if (cell != null && cell.Busy != null && !held.Contains(cell))
            {
                floating.Add(cell);
            }
        }
        return floating;
    }

    /// <summary>
    /// Every ball in the grid.
    /// </summary>
    public List<GameObject> GridBalls()
    {
        List<GameObject> result = new List<GameObject>();
        if (cells == null)
        {
            return result;
        }
        foreach (Grid cell in cells)
        {
            if (cell != null && cell.Busy != null)
            {
                result.Add(cell.Busy);
            }
        }
        return result;
    }
}
