#!/usr/bin/env bash
# Starts the PostgreSQL that stands in for the SQL Server holding TMToPY's procedures: installs
# Debian's postgresql where it is missing, starts the cluster, creates the role and database tmtopy
# where they are missing and loads db/schema.sql. Running it again keeps the rows.
set -euo pipefail
cd "$(dirname "$0")"

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update -q
    apt-get install -y -q postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
if ! pg_lsclusters -h | grep -q "^$version main "; then
    pg_createcluster "$version" main
fi
if ! pg_lsclusters -h | grep -q "^$version main .* online "; then
    pg_ctlcluster "$version" main start
fi
until pg_isready -q -h localhost; do
    sleep 1
done

if [ -z "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'tmtopy'")" ]; then
    runuser -u postgres -- psql -q -c "CREATE ROLE tmtopy LOGIN PASSWORD 'tmtopy'"
fi
if [ -z "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'tmtopy'")" ]; then
    runuser -u postgres -- createdb -O tmtopy tmtopy
fi
PGPASSWORD=tmtopy PGOPTIONS='-c client_min_messages=warning' \
    psql -q -v ON_ERROR_STOP=1 -h localhost -U tmtopy -d tmtopy -f schema.sql
