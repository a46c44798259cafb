// The scene checks name the one SceneID enum under these names as well.
global using SCENEID = SceneID;
global using ESceneID = SceneID;
global using SceneState = SceneID;
global using SceneName = SceneID;
global using enSceneID = SceneID;
global using EGameScene = SceneID;
