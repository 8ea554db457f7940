#!/usr/bin/env bash
# Installs the templates and materials database where the program reads it,
# LocalApplicationData/Veldetro/Databases/Templates.sdf (under Mono, LocalApplicationData is
# $XDG_DATA_HOME, else ~/.local/share; Veldetro is the program's company), made from Templates.sql
# beside this script, as the program's installer would. A database already there is kept, with
# the user's templates and material settings.
set -euo pipefail
dir="${XDG_DATA_HOME:-$HOME/.local/share}/Veldetro/Databases"
[ -e "$dir/Templates.sdf" ] && exit 0
mkdir -p "$dir"
rm -f "$dir/Templates.sdf.new"
sqlite3 -bail "$dir/Templates.sdf.new" < "$(dirname "$0")/Templates.sql"
mv "$dir/Templates.sdf.new" "$dir/Templates.sdf"
