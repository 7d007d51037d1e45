// Creates the game and runs its loop; using disposes it when Run returns.
using var game = new OneLife.OneLifeGame();
game.Run();
