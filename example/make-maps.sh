#!/usr/bin/env bash
# Writes the shipped maps, src/Resources/Maps/Stage{land}_{stage}.bytes, through the map editor's
# commands and MapCreator.SaveMapData: a floor, the start, thorns and the goal, and after stage 0 a pit;
# stage 0 of each land also a tutorial tile, a jump brick, a thorn it throws the player over, and a hidden brick with its item.
set -e
cd "$(dirname "$0")/.."
dotnet build example -v q -nologo >/dev/null
out=$(pwd)/src/Resources/Maps
export PREFS_FILE=$(mktemp)
for land in 0 1; do
  for stage in $(seq 0 20); do
    {
      echo "wait 4.2"
      for x in $(seq 0 50); do
        # Stages after the first have a pit to jump over.
        if [ "$stage" = 0 ] || [ "$x" -lt 29 ] || [ "$x" -gt 30 ]; then echo "place $x 0 BG BRICK_FLOOR_C"; fi
      done
      echo "place 4 0 OBSTACLE BRICK_STARTPOS"
      echo "place 14 0 OBSTACLE BRICK_THORN"
      if [ "$stage" = 0 ]; then
        echo "place 6 0 OBSTACLE BRICK_TUTORIAL_L"
        echo "place 24 0 OBSTACLE BRICK_JUMP_L"
        echo "place 28 0 OBSTACLE BRICK_THORN"
        echo "place 36 0 OBSTACLE BRICK_HIDEBRICK_L"
        echo "hide 36 0 V_3 4 1.2"
        echo "place 46 0 OBSTACLE BRICK_GOAL_L"
      else
        echo "place 24 0 OBSTACLE BRICK_THORN"
        echo "place 34 0 OBSTACLE BRICK_GOAL_L"
      fi
      echo "save $out/Stage${land}_${stage}.bytes"
    } | dotnet example/bin/Debug/net10.0/Example.dll > /dev/null
  done
done
rm -f "$PREFS_FILE"
